/*
 * A base Windows Forms pane for a wizard. It defines the PaneTypes codes a pane uses to name the
 * next step, and virtual hooks that subclasses override to load from and save to a shared
 * WizardState. It also has protected raisers for events that tell the host whether enough user
 * input is present and whether advanced settings apply. SetWizardState just forwards to
 * RefreshPaneFromState, so a pane fills itself from the state before it is shown. Helpers add
 * signatures to the current site without duplicates and fetch that site's screens for the current
 * action.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace GalmeTia
{
  /// <summary>
  /// Summary description for BasePaneSupport.
  /// </summary>
  public class BasePaneSupport : BidiControl
  {
    /// <summary>
    /// Codes are grouped in numeric ranges, and implicit members count up from the previous one.
    /// pt_application_name is 2 and pt_screens jumps to 4, so 3 and 5 belong to no member.
    /// </summary>
    public enum PaneTypes
    { 
      pt_start =1,
      pt_application_name,
      pt_screens = 4,

      pt_wnd_login_screen=6,
      pt_authentication_service,
      pt_transition,
      pt_validation,

      pt_wnd_chpwd_screen,
      pt_wnd_chpwd_validation,

      pt_common_logoff,
      pt_identify_logoff_screen,
      pt_wnd_logoff_actions,
      pt_common_graceful_logoff,

      pt_wnd_automation_screen,
      pt_wnd_automation_actions,

      /// <summary>
      /// The explicit 18 equals what counting on from pt_wnd_automation_actions (17) would give.
      /// </summary>
      pt_wnd_multi_logon_screens = 18,
      pt_wnd_multi_logoff_screens,
      pt_wnd_multi_chpwd_screens,
      
      pt_wnd_multi_atmn_screens,

      pt_identify_logoff_signature,

      pt_mf_txt_out = 102,
      pt_mf_match_text,
      pt_mf_inj_items,
      pt_mf_success_text,

      pt_mf_chpwd_txt_out,
      pt_mf_chpwd_success_text,
      pt_mf_chpwd_match_text,
      pt_mf_chpwd_inj_items,

      /// <summary>
      /// The explicit 111 leaves 110 without a member. Later, pt_mf_logoff_match_text = 116 leaves
      /// 115 unassigned.
      /// </summary>
      pt_mf_automation_screen =111,
      pt_mf_automation_actions ,
      pt_mf_logoff_screen ,
      pt_mf_logoff_actions ,
      
      pt_mf_logoff_match_text =116,
      pt_mf_automation_match_text =117,

      pt_trm_txt_out = 201,
      pt_trm_inj_items,
      pt_trm_success_txt,

      pt_trm_chpwd_inj_items,
      pt_trm_chpwd_txt_out,
      pt_trm_chpwd_success_txt,

      pt_od_screen=301,
      pt_od_inj_items,
      pt_od_web_logon_screen,
      pt_od_web_logoff_screen,
      pt_od_web_logoff_actions,

      pt_hll_info_screen=401,

      #region "Java Code Changes"
      pt_java_wnd_screen=500,
      pt_java_wnd_login_screen=501,
      pt_java_wnd_multi_logon_screen=502,
      pt_java_wnd_validation_screen=503,
      pt_java_wnd_authsvc_screen=504,

      pt_java_web_screen=600,
      pt_java_web_login_screen=601,
      pt_java_web_multi_logon_screen=602,
      pt_java_web_validation_screen=603,
      pt_java_web_authsvc_screen=604,
      #endregion
    }

    protected WizardAAPlugin m_CondPlugin = new WizardAAPlugin();

    /// <summary>
    /// field which indicates whether newer features enabled or not
    /// </summary>
    protected bool m_bUseExistingScreen=false;
    /// <summary>
    /// The resource lookup runs on every get, so nothing is cached here.
    /// </summary>
    public static string ADVSIG
    {
      get { return ASResourceProvider.GetInstance().GetString("AS_RES_ToEditUseAdvancedSettings"); }
    }
    public bool UseExistingScreen
    {
      get { return m_bUseExistingScreen; }
      set { m_bUseExistingScreen = value; }
    }
    /// <summary>
    /// empty Ctor
    /// </summary>
    public BasePaneSupport()
    {
    }

    /// <summary>
    /// Sets the wizard state before the start of the next pane.
    /// </summary>
    /// <param name="ws">Wizard State</param>
    public void SetWizardState(WizardState ws)
    {
      RefreshPaneFromState(ws);
    }


    /// <summary>
    /// Applies the resources stored under "$this" while layout is suspended.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasePaneSupport));
      this.SuspendLayout();
      // 
      // BasePaneSupport
      // 
      this.Name = "BasePaneSupport";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);
    }
    #region Virtual Interface Functions
    /// <summary>
    /// The base pane names pt_start as the next pane, and subclasses override this to pick their
    /// successor.
    /// </summary>
    public virtual void GetNextPane(out PaneTypes pt)
    {
      pt = PaneTypes.pt_start;
    }
    public virtual void RefreshPaneFromState(WizardState ws)
    {
    }
    public virtual void ReflectPaneToState(WizardState ws)
    {
    }
    /// <summary>
    /// The base returns false, and overrides supply their own result.
    /// </summary>
    public virtual bool SetFocusOnPane()
    {
      return false;
    }

    
    public virtual void ClearPane(WizardState ws)
    {
    }
    #endregion

    #region Control Event indicators
    public virtual void ReportUserInput(EventArgs e)
    {
    }

    public event System.EventHandler MinUserInputAvlbl;

    /// <summary>
    /// An event with no subscribers is null, so raising it without this check would throw
    /// NullReferenceException. The same guard is used by every raiser below.
    /// </summary>
    protected virtual void OnMinUserInputAvlbl(EventArgs e)
    {
      if (MinUserInputAvlbl != null)
        MinUserInputAvlbl(this, e);
    }

    public event System.EventHandler MinUserInputNotAvlbl;

    protected virtual void OnMinUserInputNotAvlbl(EventArgs e)
    {
      if (MinUserInputNotAvlbl != null)
        MinUserInputNotAvlbl(this, e);
    }

    public event System.EventHandler UserInputNotNeeded;

    protected virtual void OnUserInputNotNeeded(EventArgs e)
    {
      if (UserInputNotNeeded != null)
        UserInputNotNeeded(this, e);
    }

    public event System.EventHandler UserInputNeeded;

    protected virtual void OnUserInputNeeded(EventArgs e)
    {
      if (UserInputNeeded != null)
        UserInputNeeded(this, e);
    }

    public event System.EventHandler EnableAdvSettings;

    protected virtual void OnEnableAdvSettings(EventArgs e)
    {
      if (EnableAdvSettings != null)
        EnableAdvSettings(this, e);
    }

    public event System.EventHandler DisableAdvSettings;

    protected virtual void OnDisableAdvSettings(EventArgs e)
    {
      if (DisableAdvSettings != null)
        DisableAdvSettings(this, e);
    }
    #endregion

    #region helping functions
    /// <summary>
    /// Uses case-sensitive ordinal Equals. A null list, a null element or a non-string element
    /// throws inside the loop, and the catch turns that into false, even if a later element would
    /// match.
    /// </summary>
    protected bool CheckForStringInArrLst(ArrayList arl, string str)
    {
      try
      {
        foreach (string strChild in arl)
        {
          if (strChild.Equals(str))
            return true;
        }

      }
      catch (Exception)
      {
        return false;
      }

      return false;
    }

    protected void AppendAccPtSignature(WizardState ws, string strAccPtSig)
    {
      // An empty signature is ignored. A null one would throw here, because Equals is called on
      // it.
      if (strAccPtSig.Equals(""))
        return;

      if (CheckForStringInArrLst(ws.CurrentSsoSite.SiteSignatures, strAccPtSig) == false)
      {
        // When UseExistingScreen is set and the list is non-empty, the last entry is overwritten
        // instead of appended. For example, [A,B] plus C gives [A,C], and otherwise [A,B,C]. A
        // signature already present leaves the list unchanged.
        if (UseExistingScreen && ws.CurrentSsoSite.SiteSignatures.Count > 0)
          ws.CurrentSsoSite.SiteSignatures[ws.CurrentSsoSite.SiteSignatures.Count - 1] = strAccPtSig;
        else
          ws.CurrentSsoSite.SiteSignatures.Add(strAccPtSig);
      }
    }
    protected ArrayList GetScreens(WizardState ws)
    {
      // Filters the site's screens by its own AppType and the state's CurrentScreenAction.
      return ws.CurrentSsoSite.GetScreensByAppTypeAndAction(ws.CurrentSsoSite.AppType, ws.CurrentScreenAction);
    }
    #endregion

    public virtual AdvSettingsBean GetAdvSettingsBean(WizardState ws)
    {
      // Logs at medium level and returns a new default bean, so callers still get an object.
      LogUtils.Log.Write(LogUtils.Log.ll_medium, "The pane type does not support Advanced Settings.");
      AdvSettingsBean asb = new AdvSettingsBean();
      return asb;
    }

    public virtual void UpdateAdvSettings(AdvSettingsBean adBean)
    {
      // The base only logs, and the bean is left unused.
      LogUtils.Log.Write(LogUtils.Log.ll_medium, "The pane type does not support Advanced Settings.");
    }

  }
}
