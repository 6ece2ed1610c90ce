namespace MDPdfViewModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
    public class Resource
    {
        static Resource()
        {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }

        public Resource()
        {
        }

        public class Attribute
        {
            static Attribute()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Attribute()
            {
            }
        }

        public class Id
        {
            public static int edBezeichnung = 2130771968;
            public static int edNotiz = 2130771969;
            public static int textView1 = 2130771970;
            public static int textView2 = 2130771971;

            static Id()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Id()
            {
            }
        }

        public class Layout
        {
            public static int FotoSaveAlertDialog = 2130837504;

            static Layout()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Layout()
            {
            }
        }

        public class String
        {
            public static int ApplicationName = 2130903040;
            public static int app_name = 2130903042;
            public static int Hello = 2130903041;
            public static int hello = 2130903043;

            static String()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private String()
            {
            }
        }
    }
}
