<%@ Page Language="C#" Inherits="WebTest._Default" %>
<form id="form1" runat="server">
    <input name="UserName" />
    <input name="Password" />
    <input name="Question" />
    <input name="Answer" />
    <input name="Email" />
    <asp:Button ID="btnAdd" runat="server" Text="Add" />
    <asp:GridView ID="gvUser" runat="server" />
</form>
