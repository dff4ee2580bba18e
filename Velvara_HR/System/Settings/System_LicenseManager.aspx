<%@ Page Language="C#" AutoEventWireup="true" Inherits="System_Settings_System_LicenseManager" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>License Manager</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SiteMapPath ID="site" runat="server" />
        <h2><asp:Label ID="lbl_LicenseManager" runat="server" /></h2>
        <ul>
            <li><asp:Label ID="lbl_LicesneRequest" runat="server" /></li>
            <li><asp:Label ID="lbl_LicenseUpdater" runat="server" /></li>
            <li><asp:Label ID="lblViewLicenseInfo" runat="server" /></li>
        </ul>
    </form>
</body>
</html>
