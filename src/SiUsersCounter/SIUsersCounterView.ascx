<%@ Control Language="C#" AutoEventWireup="true" Inherits="SiUsersCounter.SIUsersCounterView" %>
<asp:Panel ID="Panel1" runat="server" OnLoad="MainContainerOnLoad" dir="rtl">
    <asp:MultiView ID="AMV_userCounter" runat="server" ActiveViewIndex="0">
        <asp:View ID="View1" runat="server">
            <div>
                <asp:Image ID="AIMA_OnlineUsersCounter" runat="server" />
                <asp:Label ID="ALB_OnlineUserCounterLabel" runat="server" />:
                <asp:Label ID="ALB_OnlineUsersCounter" runat="server" />
            </div>
            <div>
                <asp:Image ID="AIM_DailyOnlineUsers" runat="server" />
                <asp:Label ID="ALB_DailyOnlineUsersLa" runat="server" />:
                <asp:Label ID="ALB_DailOnlineUsersCounter" runat="server" />
            </div>
            <div>
                <asp:Image ID="AIM_fullOnlineUsers" runat="server" />
                <asp:Label ID="ALB_FullOnlineUsersLa" runat="server" />:
                <asp:Label ID="LaALB_FullOnlineUsersCounter" runat="server" />
            </div>
            <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="images/list.png" AlternateText="کاربران آنلاین" OnClick="goToIndexOfListOfUsers" />
            <asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="images/introductions.png" AlternateText="معرفی" OnClick="showTHeIntroductions" />
        </asp:View>
        <asp:View ID="View2" runat="server">
            <asp:Repeater ID="ARE_ListOfOnlineUsers" runat="server">
                <ItemTemplate>
                    <div>
                        <asp:Image runat="server" ImageUrl='<%# GetUserImageUrl(Eval("UserId").ToString()) %>' />
                        <span><%# userName(Eval("UserId").ToString()) %></span>
                    </div>
                </ItemTemplate>
            </asp:Repeater>
            <asp:ImageButton ID="ImageButton9" runat="server" ImageUrl="images/back.png" AlternateText="بازگشت" OnClick="gotoAmarPage" />
            <asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="images/introductions.png" AlternateText="معرفی" OnClick="showTHeIntroductions" />
        </asp:View>
    </asp:MultiView>
</asp:Panel>
