namespace JALVORO.Controller
{
    // die Ansichten (ActOptionen, ActTermineBasis) erreichen das Gerät über IMobileController
    public partial class ControllerMobile : IMobileController
    {
    }
}
