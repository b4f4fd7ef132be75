/*
 * Holds advanced settings for a screen as plain get/set properties over protected fields, with no
 * checks or logic of its own. The defaults are empty strings except a null scr_sig, false flags
 * except SupportCondition, a delay of -1 and a new empty WizardAAPlugin.
 */
namespace GalmeTia
{
	public class AdvSettingsBean
    {
		protected string m_strBtnClickSupported = "";
        /// <summary>
        /// Starts at -1, and the setter stores any value unchanged, including zero or negative
        /// ones.
        /// </summary>
        protected int m_nDelayInjection = -1;

		public string SupportBtnClickTrigger
		{
			get{return m_strBtnClickSupported;}
			set{m_strBtnClickSupported=value;}
		}

        public int DelayInjection
        {
            get { return m_nDelayInjection; }
            set { m_nDelayInjection = value; }
        }
        protected bool m_bSupportCond = true; 
        public bool SupportCondition
        {
            get { return m_bSupportCond; }
            set { m_bSupportCond = value; }
        }

        protected string scr_title = "";
		/// <summary>
		/// This has no initializer, so it stays null until set, unlike the other string fields,
		/// which start empty.
		/// </summary>
		protected string scr_sig;
		protected string ctrl_text = "";
        protected bool allow_auto_login = false;
        protected bool auto_fill_rnd_pwd = false;
        /// <summary>
        /// Each bean starts with its own plugin object. The setter stores the reference it is
        /// given, so two beans assigned the same plugin share one object and see each other's
        /// edits.
        /// </summary>
        protected WizardAAPlugin aa_plugin = new WizardAAPlugin();
        protected bool has_condition = false;
		public string ScrTitle 
		{
			get{return this.scr_title;}
			set{this.scr_title = value;}

		}

		public string ScrSig 
		{
			get{return this.scr_sig;}
			set{this.scr_sig = value;}
		}

		public string CtrlText 
		{
			get{return this.ctrl_text;}
			set{this.ctrl_text = value;}
		}

        public bool AllowAutoLogin
        {
            get { return this.allow_auto_login; }
            set { this.allow_auto_login = value; }
        }
        /* both for auto-indentify random pwd and scr-fill */
        public bool AutoFillRndPwd
        {
            get { return auto_fill_rnd_pwd; }
            set { auto_fill_rnd_pwd = value; }
        }

        public bool HasCondition
        {
            get { return this.has_condition; }
            set { this.has_condition = value; }
        }

        public WizardAAPlugin AAPlugin
        {
            get { return this.aa_plugin; }
            set { this.aa_plugin = value; }
        }
	}
}
