// Stand-in for the Android platform (Android.Resource): no Android runs here; the platform's own resource ids, with
// their values on Android.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
            public const int Content = 16908290;
            public const int Custom = 16908331;
            public const int Home = 16908332;
            public const int List = 16908298;
            public const int Message = 16908299;
            public const int Text1 = 16908308;
            public const int Title = 16908310;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}
