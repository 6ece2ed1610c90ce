// Stand-in for ZXing.Net.Mobile (ZXing.Mobile.MobileBarcodeScanningOptions): how hard the scanner looks for a code,
// handed on to ZXing.Net's decoding options.
using ZXing.Common;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public bool? TryHarder { get; set; }

        public bool? AutoRotate { get; set; }

        public bool TryInverted { get; set; }

        internal DecodingOptions ToDecodingOptions() => new DecodingOptions
        {
            TryHarder = TryHarder ?? false,
            TryInverted = TryInverted
        };
    }
}
