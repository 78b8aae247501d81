using System;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules;

namespace LorraVo.SIUsersCounter
{
    /// <summary>
    /// Edit control for the module; it only wires up the Load event and has no logic of its own.
    /// </summary>
    public class SIUsersCounterEdit : PortalModuleBase
    {
        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent must run before base.OnInit so that Page_Load is attached before
            // the load phase.
            base.OnInit(e);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    }

}
