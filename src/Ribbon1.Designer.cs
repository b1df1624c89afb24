namespace QuanoRix
{
    partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components = null;
        internal Microsoft.Office.Tools.Ribbon.RibbonTab hdke_tab;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup hdke_group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup hdke_group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu_onluser;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_login;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_logout;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_newppt;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_addres;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_upload;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_download;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_kaike;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_vfcode;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_stopk;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_startp;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_askans;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_ceyan;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_ceyanlist;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_toupiao;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_toupiaolist;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_barrage_on;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_barrage_off;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_tongji;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_space;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_setting;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_zhibo;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_voice;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_voice_off;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_feedback;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_guanzhu;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_language;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button_update;

        public Ribbon1()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.hdke_tab = this.Factory.CreateRibbonTab();
            this.hdke_group1 = this.Factory.CreateRibbonGroup();
            this.hdke_group2 = this.Factory.CreateRibbonGroup();
            this.menu_onluser = this.Factory.CreateRibbonMenu();
            this.button_login = this.Factory.CreateRibbonButton();
            this.button_logout = this.Factory.CreateRibbonButton();
            this.button_newppt = this.Factory.CreateRibbonButton();
            this.button_addres = this.Factory.CreateRibbonButton();
            this.button_upload = this.Factory.CreateRibbonButton();
            this.button_download = this.Factory.CreateRibbonButton();
            this.button_kaike = this.Factory.CreateRibbonButton();
            this.button_vfcode = this.Factory.CreateRibbonButton();
            this.button_stopk = this.Factory.CreateRibbonButton();
            this.button_startp = this.Factory.CreateRibbonButton();
            this.button_askans = this.Factory.CreateRibbonButton();
            this.button_ceyan = this.Factory.CreateRibbonButton();
            this.button_ceyanlist = this.Factory.CreateRibbonButton();
            this.button_toupiao = this.Factory.CreateRibbonButton();
            this.button_toupiaolist = this.Factory.CreateRibbonButton();
            this.button_barrage_on = this.Factory.CreateRibbonButton();
            this.button_barrage_off = this.Factory.CreateRibbonButton();
            this.button_tongji = this.Factory.CreateRibbonButton();
            this.button_space = this.Factory.CreateRibbonButton();
            this.button_setting = this.Factory.CreateRibbonButton();
            this.button_zhibo = this.Factory.CreateRibbonButton();
            this.button_voice = this.Factory.CreateRibbonButton();
            this.button_voice_off = this.Factory.CreateRibbonButton();
            this.button_feedback = this.Factory.CreateRibbonButton();
            this.button_guanzhu = this.Factory.CreateRibbonButton();
            this.button_language = this.Factory.CreateRibbonButton();
            this.button_update = this.Factory.CreateRibbonButton();
            //
            // hdke_tab
            //
            this.hdke_tab.Name = "hdke_tab";
            this.hdke_tab.Label = LanguageHelper.get_message(244);
            this.hdke_tab.Groups.Add(this.hdke_group1);
            this.hdke_tab.Groups.Add(this.hdke_group2);
            //
            // hdke_group1
            //
            this.hdke_group1.Name = "hdke_group1";
            this.hdke_group1.Label = LanguageHelper.get_message(245);
            this.hdke_group1.Items.Add(this.button_login);
            //
            // hdke_group2
            //
            this.hdke_group2.Name = "hdke_group2";
            this.hdke_group2.Label = LanguageHelper.get_message(246);
            this.hdke_group2.Visible = false;
            this.hdke_group2.Items.Add(this.menu_onluser);
            this.hdke_group2.Items.Add(this.button_newppt);
            this.hdke_group2.Items.Add(this.button_addres);
            this.hdke_group2.Items.Add(this.button_upload);
            this.hdke_group2.Items.Add(this.button_download);
            this.hdke_group2.Items.Add(this.button_kaike);
            this.hdke_group2.Items.Add(this.button_vfcode);
            this.hdke_group2.Items.Add(this.button_stopk);
            this.hdke_group2.Items.Add(this.button_startp);
            this.hdke_group2.Items.Add(this.button_askans);
            this.hdke_group2.Items.Add(this.button_ceyan);
            this.hdke_group2.Items.Add(this.button_ceyanlist);
            this.hdke_group2.Items.Add(this.button_toupiao);
            this.hdke_group2.Items.Add(this.button_toupiaolist);
            this.hdke_group2.Items.Add(this.button_barrage_on);
            this.hdke_group2.Items.Add(this.button_barrage_off);
            this.hdke_group2.Items.Add(this.button_tongji);
            this.hdke_group2.Items.Add(this.button_space);
            this.hdke_group2.Items.Add(this.button_setting);
            this.hdke_group2.Items.Add(this.button_zhibo);
            this.hdke_group2.Items.Add(this.button_voice);
            this.hdke_group2.Items.Add(this.button_voice_off);
            this.hdke_group2.Items.Add(this.button_feedback);
            this.hdke_group2.Items.Add(this.button_guanzhu);
            this.hdke_group2.Items.Add(this.button_language);
            this.hdke_group2.Items.Add(this.button_update);
            //
            // menu_onluser
            //
            this.menu_onluser.Name = "menu_onluser";
            this.menu_onluser.ControlSize = Microsoft.Office.Tools.Ribbon.RibbonControlSize.RibbonControlSizeLarge;
            this.menu_onluser.ShowImage = true;
            this.menu_onluser.Items.Add(this.button_logout);
            //
            // button_login
            //
            this.button_login.Name = "button_login";
            this.button_login.Label = LanguageHelper.get_message(247);
            this.button_login.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_login_Click);
            //
            // button_logout
            //
            this.button_logout.Name = "button_logout";
            this.button_logout.Label = LanguageHelper.get_message(248);
            this.button_logout.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_logout_Click);
            //
            // button_newppt
            //
            this.button_newppt.Name = "button_newppt";
            this.button_newppt.Label = LanguageHelper.get_message(249);
            this.button_newppt.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_newppt_Click);
            //
            // button_addres
            //
            this.button_addres.Name = "button_addres";
            this.button_addres.Label = LanguageHelper.get_message(250);
            this.button_addres.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_addres_Click);
            //
            // button_upload
            //
            this.button_upload.Name = "button_upload";
            this.button_upload.Label = LanguageHelper.get_message(251);
            this.button_upload.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_upload_Click);
            //
            // button_download
            //
            this.button_download.Name = "button_download";
            this.button_download.Label = LanguageHelper.get_message(252);
            this.button_download.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_download_Click);
            //
            // button_kaike
            //
            this.button_kaike.Name = "button_kaike";
            this.button_kaike.Label = LanguageHelper.get_message(253);
            this.button_kaike.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_kaike_Click);
            //
            // button_vfcode
            //
            this.button_vfcode.Name = "button_vfcode";
            this.button_vfcode.Label = LanguageHelper.get_message(254);
            this.button_vfcode.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_vfcode_Click);
            //
            // button_stopk
            //
            this.button_stopk.Name = "button_stopk";
            this.button_stopk.Label = LanguageHelper.get_message(255);
            this.button_stopk.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_stopk_Click);
            //
            // button_startp
            //
            this.button_startp.Name = "button_startp";
            this.button_startp.Label = LanguageHelper.get_message(256);
            this.button_startp.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_startp_Click);
            //
            // button_askans
            //
            this.button_askans.Name = "button_askans";
            this.button_askans.Label = LanguageHelper.get_message(34);
            this.button_askans.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_askans_Click);
            //
            // button_ceyan
            //
            this.button_ceyan.Name = "button_ceyan";
            this.button_ceyan.Label = LanguageHelper.get_message(58);
            this.button_ceyan.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_ceyan_Click);
            //
            // button_ceyanlist
            //
            this.button_ceyanlist.Name = "button_ceyanlist";
            this.button_ceyanlist.Label = LanguageHelper.get_message(269);
            this.button_ceyanlist.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_ceyanlist_Click);
            //
            // button_toupiao
            //
            this.button_toupiao.Name = "button_toupiao";
            this.button_toupiao.Label = LanguageHelper.get_message(223);
            this.button_toupiao.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_toupiao_Click);
            //
            // button_toupiaolist
            //
            this.button_toupiaolist.Name = "button_toupiaolist";
            this.button_toupiaolist.Label = LanguageHelper.get_message(270);
            this.button_toupiaolist.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_toupiaolist_Click);
            //
            // button_barrage_on
            //
            this.button_barrage_on.Name = "button_barrage_on";
            this.button_barrage_on.Label = LanguageHelper.get_message(257);
            this.button_barrage_on.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_barrage_on_Click);
            //
            // button_barrage_off
            //
            this.button_barrage_off.Name = "button_barrage_off";
            this.button_barrage_off.Label = LanguageHelper.get_message(258);
            this.button_barrage_off.Visible = false;
            this.button_barrage_off.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_barrage_off_Click);
            //
            // button_tongji
            //
            this.button_tongji.Name = "button_tongji";
            this.button_tongji.Label = LanguageHelper.get_message(259);
            this.button_tongji.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_tongji_Click);
            //
            // button_space
            //
            this.button_space.Name = "button_space";
            this.button_space.Label = LanguageHelper.get_message(260);
            this.button_space.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_space_Click);
            //
            // button_setting
            //
            this.button_setting.Name = "button_setting";
            this.button_setting.Label = LanguageHelper.get_message(262);
            this.button_setting.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_setting_Click);
            //
            // button_zhibo
            //
            this.button_zhibo.Name = "button_zhibo";
            this.button_zhibo.Label = LanguageHelper.get_message(265);
            this.button_zhibo.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_zhibo_Click);
            //
            // button_voice
            //
            this.button_voice.Name = "button_voice";
            this.button_voice.Label = LanguageHelper.get_message(267);
            this.button_voice.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_voice_Click);
            //
            // button_voice_off
            //
            this.button_voice_off.Name = "button_voice_off";
            this.button_voice_off.Label = LanguageHelper.get_message(268);
            this.button_voice_off.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_voice_off_Click);
            //
            // button_feedback
            //
            this.button_feedback.Name = "button_feedback";
            this.button_feedback.Label = LanguageHelper.get_message(261);
            this.button_feedback.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_feedback_Click);
            //
            // button_guanzhu
            //
            this.button_guanzhu.Name = "button_guanzhu";
            this.button_guanzhu.Label = LanguageHelper.get_message(264);
            this.button_guanzhu.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_guanzhu_Click);
            //
            // button_language
            //
            this.button_language.Name = "button_language";
            this.button_language.Label = LanguageHelper.get_message(266);
            this.button_language.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_language_Click);
            //
            // button_update
            //
            this.button_update.Name = "button_update";
            this.button_update.Label = LanguageHelper.get_message(263);
            this.button_update.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_update_Click);
            //
            // Ribbon1
            //
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.PowerPoint.Presentation";
            this.Tabs.Add(this.hdke_tab);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
        }
    }
}
