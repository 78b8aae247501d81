namespace SiUsersCounter
{
    public partial class SIUsersCounterView
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::System.Web.UI.WebControls.MultiView AMV_userCounter;

        protected global::System.Web.UI.WebControls.View View1;

        protected global::System.Web.UI.WebControls.Image AIMA_OnlineUsersCounter;

        protected global::System.Web.UI.WebControls.Label ALB_OnlineUserCounterLabel;

        protected global::System.Web.UI.WebControls.Label ALB_OnlineUsersCounter;

        protected global::System.Web.UI.WebControls.Image AIM_DailyOnlineUsers;

        protected global::System.Web.UI.WebControls.Label ALB_DailyOnlineUsersLa;

        protected global::System.Web.UI.WebControls.Label ALB_DailOnlineUsersCounter;

        protected global::System.Web.UI.WebControls.Image AIM_fullOnlineUsers;

        protected global::System.Web.UI.WebControls.Label ALB_FullOnlineUsersLa;

        protected global::System.Web.UI.WebControls.Label LaALB_FullOnlineUsersCounter;

        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;

        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;

        protected global::System.Web.UI.WebControls.View View2;

        protected global::System.Web.UI.WebControls.Repeater ARE_ListOfOnlineUsers;

        protected global::System.Web.UI.WebControls.ImageButton ImageButton9;

        protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
    }
}
