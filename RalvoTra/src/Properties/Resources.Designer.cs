namespace RalvoTra.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("RalvoTra.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap g_menu_ko
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("g_menu_ko"))); }
        }

        internal static global::System.Drawing.Bitmap g_menu_ko_a
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("g_menu_ko_a"))); }
        }

        internal static global::System.Drawing.Bitmap g_menu_ru
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("g_menu_ru"))); }
        }

        internal static global::System.Drawing.Bitmap g_menu_ru_a
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("g_menu_ru_a"))); }
        }

        internal static global::System.Drawing.Bitmap g_menu_eng
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("g_menu_eng"))); }
        }

        internal static global::System.Drawing.Bitmap g_menu_eng_a
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("g_menu_eng_a"))); }
        }

        internal static global::System.Drawing.Bitmap g_menu_esp
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("g_menu_esp"))); }
        }

        internal static global::System.Drawing.Bitmap g_menu_esp_a
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("g_menu_esp_a"))); }
        }

        internal static global::System.Drawing.Bitmap continue_ru
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("continue_ru"))); }
        }

        internal static global::System.Drawing.Bitmap continue_en
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("continue_en"))); }
        }

        internal static global::System.Drawing.Bitmap continue_es
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("continue_es"))); }
        }

        internal static global::System.Drawing.Bitmap continue_ko
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("continue_ko"))); }
        }

        internal static global::System.Drawing.Bitmap _6_gen
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_6_gen"))); }
        }

        internal static global::System.Drawing.Bitmap _6_gen_eng
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_6_gen_eng"))); }
        }

        internal static global::System.Drawing.Bitmap _6_gen_esp
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_6_gen_esp"))); }
        }

        internal static global::System.Drawing.Bitmap _6_gen_ko
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_6_gen_ko"))); }
        }

        internal static global::System.Drawing.Bitmap k_o1
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("k_o1"))); }
        }

        internal static global::System.Drawing.Bitmap K_ar_eng
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("K_ar_eng"))); }
        }

        internal static global::System.Drawing.Bitmap K_ar_esp
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("K_ar_esp"))); }
        }

        internal static global::System.Drawing.Bitmap K_ar_ko
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("K_ar_ko"))); }
        }

        internal static global::System.Drawing.Bitmap k_d
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("k_d"))); }
        }

        internal static global::System.Drawing.Bitmap K_dop_eng
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("K_dop_eng"))); }
        }

        internal static global::System.Drawing.Bitmap K_dop_esp
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("K_dop_esp"))); }
        }

        internal static global::System.Drawing.Bitmap K_dop_ko
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("K_dop_ko"))); }
        }

        internal static global::System.Drawing.Bitmap k_k
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("k_k"))); }
        }

        internal static global::System.Drawing.Bitmap K_team_eng
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("K_team_eng"))); }
        }

        internal static global::System.Drawing.Bitmap K_team_esp
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("K_team_esp"))); }
        }

        internal static global::System.Drawing.Bitmap K_team_ko
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("K_team_ko"))); }
        }

        internal static global::System.Drawing.Bitmap DRADELOR_PO_ru
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DRADELOR_PO_ru"))); }
        }

        internal static global::System.Drawing.Bitmap DRADELOR_PO_eng
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DRADELOR_PO_eng"))); }
        }

        internal static global::System.Drawing.Bitmap _out
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_out"))); }
        }

        internal static global::System.Drawing.Bitmap out_l
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("out_l"))); }
        }

        internal static global::System.Drawing.Bitmap vihod_eng
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("vihod_eng"))); }
        }

        internal static global::System.Drawing.Bitmap vihod_esp
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("vihod_esp"))); }
        }

        internal static global::System.Drawing.Bitmap vihod_ko
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("vihod_ko"))); }
        }

        internal static global::System.Drawing.Bitmap bgmain
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("bgmain"))); }
        }

        internal static global::System.Drawing.Bitmap bgmain1
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("bgmain1"))); }
        }
    }
}
