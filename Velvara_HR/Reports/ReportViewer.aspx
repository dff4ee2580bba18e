<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_ReportViewer" %>
<%@ Register Assembly="CrystalDecisions.Web" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Report Viewer</title>
</head>
<body>
    <form id="form1" runat="server">
        <CR:CrystalReportViewer ID="rptViewer" runat="server" />
    </form>
</body>
</html>
