/*
 * Holds the numbers and texts of the guidance tasks shown to the user, all as compile-time
 * constants. Each task from 1 to 32 has an int identifier with the cn prefix, a short title with
 * the cs prefix, and a longer text with the same name plus Desc. Code that holds a task number
 * finds its two strings through that shared name. Four negative numbers form a separate group, and
 * only one of them, -4, has text. The class is static and internal, so it is never instantiated
 * and only members of this assembly can read it.
 */
namespace   GalmeTia
{
    internal static class TaskItemNameDesc
    {
        /// <summary>
        /// Negative numbers never overlap the tasks 1 to 32, so one int can carry either kind
        /// without a clash; -1, -2 and -3 have no title or description here.
        /// </summary>
        public const int cnPerNodeInfo                  = -1;
        public const int cnPerFieldInfo                 = -2;
        public const int cnCollapsibleTasks             = -3;
        /// <summary>
        /// This is the only negative number with text. Its description is split over
        /// csSchemaErrorsDesc1 and csSchemaErrorsDesc2 rather than held in one Desc constant, so
        /// code that shows it must put the two parts together itself.
        /// </summary>
        public const int cnSchemaErrors                 = -4;
        public const string csSchemaErrors      = "The XML structure of the current node is either incomplete or incorrect. Expand this node and fix the indicated errors to make the AccessProfile usable.";
        public const string csSchemaErrorsDesc1 = "The following errors were detected in the XML structure";
        public const string csSchemaErrorsDesc2 =
            "* Note: When AccessStudio detects an error in the XML structure, it displays the node containing the error in red. If you are still in the process of configuring the AccessProfile you can ignore the red nodes, as you will notice that they attain their normal color once you have completed specifying information for each node.";

        /// <summary>
        /// Positive task numbers run from 1 to 32 with no gap and no repeat. Because they are
        /// const, each one can serve as a distinct case label in a switch over task numbers.
        /// </summary>
        public const int cnSwitchToApplicationsWindow   =   1;
        public const string csSwitchToApplicationsWindow = "Create a new application if required using the Applications view.";
        /// <summary>
        /// This verbatim literal spans two source lines, so the description holds a line break
        /// between its two paragraphs, taken from the line ending of the source file.
        /// </summary>
        public const string csSwitchToApplicationsWindowDesc =
 @"Every AccessProfile must be associated with an application object. Many AccessProfiles can be associated with the same application object. You can select an existing application object from the list provided in the 'Application Id' field on the Form Editor.
You can create a new application object using the Applications function. You can then return to the AccessProfiles function and associate the application object with the AccessProfile.";

        /// <summary>
        /// The descriptions of tasks 2 and 3 point to each other: task 2 calls the generator "the
        /// previous task" and task 3 calls the Form Editor "the next task". The wording reads
        /// correctly only when task 3 is listed before task 2.
        /// </summary>
        public const int cnAddAccessProfile   =   2;
        public const string csAddAccessProfile = "Create a new AccessProfile using the Form Editor.";
        public const string csAddAccessProfileDesc = 
@"The Form Editor enables you to create both standard and advanced AccessProfiles. In comparison to the AccessProfile Generator, the Form Editor expects all specifications to be provided by you, thus providing you more control over configuring the AccessProfiles.To use the Form Editor effectively, you need to be familiar with the concepts related to creating AccessProfiles. Refer to TAM E-SSO AccessStudio Guide for an in-depth understanding of AccessProfile creation. If you need to create an AccessProfile for an application that captures logon or change password information on a single screen, it is recommended that you use the AccessProfile Generator (refer to the previous task)";

       public const int cnRunAccessProfileGen   =   3;
        public const string csRunAccessProfileGen = "Create a new AccessProfile using the AccessProfile Generator, which provides you with a step-by-step guide to creating AccessProfiles.";
        public const string csRunAccessProfileGenDesc =
 @"The AccessProfile Generator is a wizard that provides you with a step-by-step guide to creating AccessProfiles. It is the quickest way to create an AccessProfile. The generator however is used to create standard AccessProfiles for applications that capture logon or change password information on a single screen. If your requirements are complex (like creation of AccessProfiles for applications that capture logon or change password information on multiple screens), it is recommended that you use the Form Editor instead (refer to the next task).";

        /// <summary>
        /// Tasks 4 and 5 are the two ways to build a profile: a standard one described by its
        /// screens and controls, and an advanced one modelled as a state engine. Task 6 converts
        /// the first kind into the second.
        /// </summary>
        public const int cnAddSimpleSupport   =   4;
        public const string csAddSimpleSupport = "Create a standard AccessProfile by specifying information about the User Interface of the application.";
        public const string csAddSimpleSupportDesc =
            "Use this method if the application for which you want to create an AccessProfile captures the logon or change password information on a single screen. A standard AccessProfile enables logon automation for an application using information about the specific screens and controls that capture logon or change password information.";

        public const int cnAddStateSupport   =   5;
        public const string csAddStateSupport = "Create an advanced AccessProfile by defining state-based actions to be performed on the application.";
        public const string csAddStateSupportDesc = 
       @"Use this method if the application for which you want to create an AccessProfile requires automation of complex workflow, like capturing of logon or change password information from multiple screens. An advanced AccessProfile enables logon automation for an application based on a state-engine. You must model the behavior of the application as a state-engine using states, triggers, and actions. States represent the condition of the application at a given moment. Triggers represent events in a given state that lead to certain 'actions' being performed for the application, or simply a transition to another state. Refer to TAM E-SSO AccessStudio Guide for an in-depth understanding of the state-engine.";

        /// <summary>
        /// Its description warns that the conversion is one-way, and no constant here describes
        /// converting back.
        /// </summary>
        public const int cnConvertToSE = 6;
        public const string csConvertToSE = "Convert the standard AccessProfile to an advanced one to enable support for complex workflow automation.";
        public const string csConvertToSEDesc = 
        @"Convert the standard AccessProfile to an advanced one only if you are certain you want the conversion. Once converted, you cannot reconvert an advanced AccessProfile into a standard one.";

        /// <summary>
        /// Tasks 1, 7 and 22 repeat the same two sentences: every profile needs an application
        /// object, and many profiles may share one. Tasks 7 and 22 also share the sentences that
        /// define an application object, so a change to that wording has to be made in each copy.
        /// </summary>
        public const int cnSpecifyApplication   =   7;
        public const string csSpecifyApplication = "Associate the AccessProfile with an application object.";
        public const string csSpecifyApplicationDesc =
@"Every AccessProfile must be associated with an application object. Many AccessProfiles can be associated with the same application object. An application object is a logical representation in AccessStudio of a set of exes or web pages. It provides you with tighter control to apply policies on a group of AccessProfiles.";

        /// <summary>
        /// Tasks 8, 10, 9 and 28 build the state engine in the order state, trigger, action,
        /// condition, as their titles show: a trigger is added to the state, an action to the
        /// trigger, and a condition must hold before the trigger fires.
        /// </summary>
        public const int cnAddState   =   8;
        public const string csAddState = "Add a state to the advanced AccessProfile.";
        public const string csAddStateDesc =
@"A state represents the current condition of an application. You can associate triggers that enable specific actions to be performed on the application once the application has reached that particular state. Or you can simply use the triggers to enable a transition from one state to another.";

        public const int cnAddAction   =   9;
        public const string csAddAction = "Add an action to the trigger.";
        public const string csAddActionDesc =
@"An action indicates an 'act' to be performed on the application. For example, filling in of information in a field or clicking of a button. In AccessStudio an action always occurs in response to a trigger.";

        public const int cnAddTrigger = 10;
        public const string csAddTrigger = "Add a trigger to the state.";
        public const string csAddTriggerDesc =
@"A trigger indicates the point at which associated actions must be executed. Specifically, a trigger fires when an 'event' occurs in a given state of an application. For example, a trigger can fire when an application assumes a 'start' state, which could be a state when the logon screen appears. Triggers can also be used to enable transition from one state to another.";

        /// <summary>
        /// Tasks 11 to 19 give each application kind a logon screen and a change password screen,
        /// except owner-drawn (19), which has only a logon screen. All five logon descriptions are
        /// the same text, and so are all four change password descriptions, so a wording change has
        /// to be repeated in each copy.
        /// </summary>
        public const int cnAddWndLoginScreen = 11;
        public const string csAddWndLoginScreen = "Configure a logon screen for the Windows application.";
        public const string csAddWndLoginScreenDesc =
@"Use this option to define the characteristics of the application screen that captures the logon information of a user. This information will be used by AccessAgent to perform automatic logon.";

        public const int cnAddWndChngPwdScreen = 12;
        public const string csAddWndChngPwdScreen = "Configure a change password screen for the Windows application.";
        public const string csAddWndChngPwdScreenDesc =
@"Use this option to define the characteristics of the application screen that captures the change password information of a user. This information will be used by AccessAgent to update logon credentials.";

        public const int cnAddWebLoginScreen = 13;
        public const string csAddWebLoginScreen = "Configure a logon screen for the Web application";
        public const string csAddWebLoginScreenDesc =
@"Use this option to define the characteristics of the application screen that captures the logon information of a user. This information will be used by AccessAgent to perform automatic logon.";

        public const int cnAddWebChngPwdScreen = 14;
        public const string csAddWebChngPwdScreen= "Configure a change password screen for the Web application. ";
        public const string csAddWebChngPwdScreenDesc =
@"Use this option to define the characteristics of the application screen that captures the change password information of a user. This information will be used by AccessAgent to update logon credentials.";

        public const int cnAddMfLoginScreen = 15;
        public const string csAddMfLoginScreen = "Configure a logon screen for the Mainframe application.";
        public const string csAddMfLoginScreenDesc =
@"Use this option to define the characteristics of the application screen that captures the logon information of a user. This information will be used by AccessAgent to perform automatic logon.";

        public const int cnAddMfChngPwdScreen = 16;
        public const string csAddMfChngPwdScreen = "Configure a change password screen for the Mainframe application.";
        public const string csAddMfChngPwdScreenDesc =
@"Use this option to define the characteristics of the application screen that captures the change password information of a user. This information will be used by AccessAgent to update logon credentials.";

        public const int cnAddTrmLoginScreen = 17;
        public const string csAddTrmLoginScreen = "Configure a logon screen for the Terminal application.";
        public const string csAddTrmLoginScreenDesc =
@"Use this option to define the characteristics of the application screen that captures the logon information of a user. This information will be used by AccessAgent to perform automatic logon.";

        public const int cnAddTrmChngPwdScreen = 18;
        public const string csAddTrmChngPwdScreen = "Configure a change password screen for the Terminal application.";
        public const string csAddTrmChngPwdScreenDesc =
@"Use this option to define the characteristics of the application screen that captures the change password information of a user. This information will be used by AccessAgent to update logon credentials.";

        public const int cnAddOdLoginScreen = 19;
        public const string csAddOdLoginScreen = "Configure a logon screen for the Owner-drawn Windows application.";
        public const string csAddOdLoginScreenDesc =
@"Use this option to define the characteristics of the application screen that captures the logon information of a user. This information will be used by AccessAgent to perform automatic logon.";

        /// <summary>
        /// This task's text sends the user back to the AccessProfiles view. It pairs with tasks 1,
        /// 26, 27 and 32, which send the user to another view to create a missing object.
        /// </summary>
        public const int cnSwitchToSSOSitesWindow = 20;
        public const string csSwitchToSSOSitesWindow = "Switch back to the AccessProfiles view.";
        public const string csSwitchToSSOSitesWindowDesc = "You can switch to the AccessProfiles view once you have created or modified information for this view.";

        /// <summary>
        /// Tasks 21 to 24 add the objects a profile links to: authentication services, application
        /// objects, service groups, and the links that join groups to individual services.
        /// </summary>
        public const int cnAddAuthenticator = 21;
        public const string csAddAuthenticator = "Add an authentication service.";
        public const string csAddAuthenticatorDesc =
@"An authentication service is a representation of the entity that validates a user's credentials. An AccessProfile can be associated with multiple authentication services. Similarly multiple AccessProfiles can be associated with a single authentication service. Every AccessProfile is required to be associated with an authentication service.";

        public const int cnAddApplication = 22;
        public const string csAddApplication = "Add an application object. ";
        public const string csAddApplicationDesc = 
@"An application object is a logical representation in AccessStudio of a set of exes or web pages. It provides you with tighter control to apply policies on a group of AccessProfiles. Every AccessProfile must be associated with an application object. Many AccessProfiles can be associated with the same application object.";

        /// <summary>
        /// Tasks 23 and 27 share the same description, word for word. Only their titles differ: one
        /// adds a group, the other sends the user to the group view to create one.
        /// </summary>
        public const int cnAddAuthenticatorGroup    = 23;
        public const string csAddAuthenticatorGroup = "Add an authentication service group.";
        public const string csAddAuthenticatorGroupDesc =
@"An authentication service group enables the use of multiple authentication services during logon for an application. Once you create an authentication service group, you must create a link between the group and individual authentication services using the Authentication Service Group view.";

        /// <summary>
        /// This one-sentence description names the link as the piece that joins individual services
        /// to groups, which is the step the group description of task 23 says must follow.
        /// </summary>
        public const int cnAddAuthenticatorGroupLink    = 24;
        public const string csAddAuthenticatorGroupLink = "Add an authentication service group link.";
        public const string csAddAuthenticatorGroupLinkDesc =
            "An authentication service group link enables association of individual authentication services with authentication service groups.";

        public const int cnSpecifyScreensType = 25;
        public const string csSpecifyScreensType = "Specify the type of application screens for which you are configuring the AccessProfile.";
        public const string csSpecifyScreensTypeDesc =
            "An owner-drawn app is the one which looks like a windows app, but the individual windows are drawn by the application itself, rather than using windows controls. [TechWriter Instructions: Describe all kinds of apps here so that it is easy for the user to choose between various kinds of app types";

       /// <summary>
       /// Tasks 26 and 32 give the same advice about choosing or creating an authentication
       /// service. Task 26 also mentions deriving the service at runtime from the text of a
       /// control, and its verbatim description has a line break between its two paragraphs.
       /// </summary>
       public const int cnCreateAuthenticator = 26;
        public const string csCreateAuthenticator = "Create a new authentication service if required using the Authentication Service view.";
        public const string csCreateAuthenticatorDesc =
@"Every AccessProfile is required to be associated with an authentication service. You can select an existing authentication service from the 'Use auth-service id' field on the Form Editor. You can alternatively derive the authentication service information at runtime using the 'Derive auth-service from the text of a control' field. 
You can create a new authentication service using the Authentication Services view. You can then return to the AccessProfiles function and associate the authentication service with the AccessProfile.";

        public const int cnCreateAuthenticatorGroup    = 27;
        public const string csCreateAuthenticatorGroup = "Create a new authentication service group if required using the Authentication Service Group view.";
        public const string csCreateAuthenticatorGroupDesc =
@"An authentication service group enables the use of multiple authentication services during logon for an application. Once you create an authentication service group, you must create a link between the group and individual authentication services using the Authentication Service Group view.";

        /// <summary>
        /// Its description says that when a trigger has several conditions, all of them must hold
        /// before it fires, and each one counts as met when its check returns true.
        /// </summary>
        public const int cnAddCondition = 28;
        public const string csAddCondition = "Add a condition which must be met before this trigger is fired.";
        public const string csAddConditionDesc =
@"A condition enables you to specify extra criteria that must be met before the trigger it is associated with fires. The condition can be as simple as checking a property value against a string, or a JScript or VBScript view. A condition is considered as met if the function returns true. It is possible to specify multiple conditions for the same trigger. In such a case, all conditions have to be satisfied before the trigger fires.";

        /// <summary>
        /// Its description says every agent then downloads and uses the uploaded object, so this
        /// task reaches beyond the local profile.
        /// </summary>
        public const int cnUploadToIms = 29;
        public const string csUploadToIms = "Upload to IMS.";
        public const string csUploadToImsDesc =
@"Use this option to upload the object to IMS. The uploaded object will be downloaded and used by every AccessAgent.";

        /// <summary>
        /// Tasks 30 and 31 attach items to an action, the object that task 9 creates. The
        /// description says one sso-item covers one field, so a user name and a password need two
        /// separate items.
        /// </summary>
        public const int cnAddSSOItem = 30;
        public const string csAddSSOItem = "Add a sso-item to the action.";
        public const string csAddSSOItemDesc =
@"A sso-item is a field on an application screen that capture user credential. Each sso-item can represent a single field. So if for instance, you need to configure auto-fill/capture from the username and password fields, you must add two seperate sso-items.";

        public const int cnAddAuthInfo = 31;
        public const string csAddAuthInfo = "Add an auth-info to the action.";
        public const string csAddAuthInfoDesc =
@"An auth-info indicates the authentication service that validates a user's credentials. The auth-info can either directly specify the authentication service thru its identifier or indirectly thru a field on the application screen.";

        /// <summary>
        /// Task 32 is the highest number. A new task would take 33, with matching cs and Desc
        /// constants, to keep the naming pattern.
        /// </summary>
        public const int cnSwitchToAuthServiceWindow = 32;
        public const string csSwitchToAuthServiceWindow = "Create a new authentication service if required using the Authentication Services view.";
        public const string csSwitchToAuthServiceWindowDesc = 
        @"You can select an existing authentication service from the 'Use auth-service id' field on the Form Editor. Alternatively, you can create a new authentication service using the Authentication Services view. You can then return to the AccessProfiles function and associate the authentication service with the AccessProfile.";

    }
}
