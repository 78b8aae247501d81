<%@ Control Language="C#" AutoEventWireup="true" Inherits="LorraVo.SIUsersCounter.SIUserCounterSettings" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.Web.UI.WebControls" Assembly="DotNetNuke" %>
<asp:Panel ID="APA_ModuleContainer" runat="server" OnInit="loadingTheContent" dir="rtl">
    <div>
        <asp:Label ID="Label1" runat="server" AssociatedControlID="ATB_TitleOnlineUsers" Text="کاربران آنلاین" />
        <asp:TextBox ID="ATB_TitleOnlineUsers" runat="server" />
        <dnn:DnnFilePicker ID="FUP_OnlineVisitsPic" runat="server" />
    </div>
    <div>
        <asp:Label ID="Label2" runat="server" AssociatedControlID="ATB_TitleOfTodayUsers" Text="کابران امروز" />
        <asp:TextBox ID="ATB_TitleOfTodayUsers" runat="server" />
        <dnn:DnnFilePicker ID="FUP_TodayVisitsPic" runat="server" />
    </div>
    <div>
        <asp:Label ID="Label3" runat="server" AssociatedControlID="ATB_TitleOfAllUsers" Text="کلیه بازدیدها" />
        <asp:TextBox ID="ATB_TitleOfAllUsers" runat="server" />
        <dnn:DnnFilePicker ID="FUP_AllVisitsPic" runat="server" />
    </div>
    <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="images/save.png" AlternateText="ذخیره" OnClick="OnClick" />
    <asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="images/cancel.png" AlternateText="انصراف" />
</asp:Panel>
