<%@ Page Language="C#" %>
<%@ Import Namespace="System.Web.Security" %>
<%@ Import Namespace="DotNetNuke.Entities.Users" %>
<script runat="server">
    // Does DNN's part for the module: ?signin=ID signs the visitor in as that user of web.config
    // (any other value signs out), and the form holds the view, or the control that ctl names.
    protected void Page_Init(object sender, EventArgs e)
    {
        string signin = Request.QueryString["signin"];
        if (signin != null)
        {
            int userId;
            if (int.TryParse(signin, out userId) && UserController.GetUserById(0, userId) != null)
            {
                FormsAuthentication.SetAuthCookie(signin, false);
            }
            else
            {
                FormsAuthentication.SignOut();
            }

            Response.Redirect(Request.Path);
        }

        string ctl = Request.QueryString["ctl"];
        string control = ctl == "Edit" ? "SIUsersCounterEdit" : ctl == "Settings" ? "SIUserCounterSettings" : "SIUsersCounterView";
        Module.Controls.Add(LoadControl("~/DesktopModules/SIUsersCounter/" + control + ".ascx"));
    }
</script>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SIUsersCounter</title></head>
<body>
    <form id="Form" runat="server">
        <asp:PlaceHolder ID="Module" runat="server" />
    </form>
</body>
</html>
