namespace DreamCricket
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int chennai2019 = 2131165280;
            public const int ic_launcher = 2131165281;
        }

        public partial class Id
        {
            public const int adView = 2131230782;
            public const int adView_contact = 2131230783;
            public const int adView_about = 2131230784;
            public const int btn_About = 2131230790;
            public const int btn_Contact = 2131230791;
            public const int Image = 2131230870;
            public const int Name = 2131230900;
            public const int progress_spinner = 2131230940;
            public const int swipe_refresh_layout = 2131230980;
            public const int toolbar = 2131230777;
            public const int toolbar_about = 2131230778;
            public const int toolbar_contact = 2131230779;
            public const int txtAbout = 2131230989;
            public const int txtContact = 2131230990;
            public const int txtTeams = 2131230991;
            public const int vehicategory = 2131231000;
        }

        public partial class Layout
        {
            public const int about = 2131427356;
            public const int activity_main = 2131427357;
            public const int contact = 2131427361;
            public const int Single_Layout = 2131427370;
            public const int teams = 2131427371;
        }

        public partial class Menu
        {
            public const int menu_main = 2131492864;
        }
    }
}
