<%@ Page Language="C#" MasterPageFile="~/Site.Master" Title="Библиотека" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <p>Каталог књига</p>
</asp:Content>
