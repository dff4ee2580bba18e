<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dashboard_Quavilor" %>
<%@ Register Assembly="DevExpress.XtraCharts.Web" Namespace="DevExpress.XtraCharts.Web" TagPrefix="dxchartsui" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Dashboard</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:SiteMapPath ID="site" runat="server" />
        <h2><asp:Label ID="lbl_LeaveType" runat="server" Text="Deviation Dashboard" /></h2>
        <asp:Label ID="lblNotesDeviation" runat="server" Text="Employees blocked or expected to be blocked by the attendance policies." />

        <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <h3>Daily Deviation</h3>
                Date <asp:TextBox ID="txtFromdate1" runat="server" />
                Employee <asp:TextBox ID="txtEmployeeID_Daily" runat="server" />
                <asp:LinkButton ID="btnDailyDeviation" runat="server" Text="Search" OnClick="btnDailyDeviation_Click" />
                <asp:LinkButton ID="btnDailyDeviationExport" runat="server" Text="Export" OnClick="btnDailyDeviationExport_Click" />
                <asp:CheckBox ID="chkboxDaily" runat="server" Checked="true" Text="Daily 13 Hrs" />
                <asp:CheckBox ID="chkboxPresent" runat="server" Checked="true" Text="7 Days Present" />
                <asp:CheckBox ID="chkboxWeekly" runat="server" Checked="true" Text="Weekly 60 Hrs" />
                <asp:CheckBox ID="chkboxQuarterly" runat="server" Checked="true" Text="Quarterly 75 Hrs OT" />
                <asp:CheckBox ID="chkboxAbsent" runat="server" Checked="true" Text="7 Days Absent" />
                <dxchartsui:WebChartControl ID="devBarChart_DailyDeviation" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>

        <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <h3>Blocked &amp; Active Employees</h3>
                Date <asp:TextBox ID="txtFromdate2" runat="server" />
                Employee <asp:TextBox ID="txtEmployeeID_Blocked" runat="server" />
                <asp:LinkButton ID="btnBlockedsearch" runat="server" Text="Search" OnClick="btnBlockedsearch_Click" />
                <asp:LinkButton ID="btnBlockedExport" runat="server" Text="Export" OnClick="btnBlockedExport_Click" />
                <asp:GridView ID="grdBlockedEmployees" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>

        <asp:UpdatePanel ID="UpdatePanel3" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <h3>Weekly Deviation</h3>
                From <asp:TextBox ID="txtFromdate3" runat="server" />
                Employee <asp:TextBox ID="txtEmployeeID_Weekly" runat="server" />
                To <asp:TextBox ID="txtFromdate4" runat="server" />
                <asp:LinkButton ID="btnWeekSearch" runat="server" Text="Search" OnClick="btnWeekSearch_Click" />
                <asp:LinkButton ID="btnWeekExport" runat="server" Text="Export" OnClick="btnWeekExport_Click" />
                <asp:HiddenField ID="Hidden1" runat="server" />
                <asp:CheckBox ID="chkbox_Weekly_Daily" runat="server" Checked="true" Text="Daily 13 Hrs" />
                <asp:CheckBox ID="chkbox_Weekly_Present" runat="server" Checked="true" Text="7 Days Present" />
                <dxchartsui:WebChartControl ID="devxBarChar_Weekly_DailyDeviation" runat="server" />
                <dxchartsui:WebChartControl ID="devxBarChar_Weekly_Present" runat="server" />
                <asp:CheckBox ID="chkbox_Weekly_Absent" runat="server" Checked="true" Text="7 Days Absent" />
                <asp:CheckBox ID="chkbox_Weekly_Weekly" runat="server" Checked="true" Text="Weekly 60 Hrs" />
                <dxchartsui:WebChartControl ID="devxBarChar_Weekly_Absent" runat="server" />
                <dxchartsui:WebChartControl ID="devxBarChar_Weekly_Weekly" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>

        <asp:UpdatePanel ID="UpdatePanel4" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <h3>Monthly Deviation</h3>
                <asp:TextBox ID="TextBox1" runat="server" />
                Year <asp:DropDownList ID="ddlStartYear" runat="server" />
                Employee <asp:TextBox ID="txtEmployeeID_Monthly" runat="server" />
                <asp:TextBox ID="TextBox2" runat="server" />
                <asp:LinkButton ID="btnMonthSearch" runat="server" Text="Search" OnClick="btnMonthSearch_Click" />
                <asp:LinkButton ID="btnMonthExport" runat="server" Text="Export" OnClick="btnMonthExport_Click" />
                <asp:HiddenField ID="HiddenField1" runat="server" />
                <asp:CheckBox ID="chkboxMonth_Daily" runat="server" Checked="true" Text="Daily 13 Hrs" />
                <asp:CheckBox ID="chkboxMonth_Present" runat="server" Checked="true" Text="7 Days Present" />
                <dxchartsui:WebChartControl ID="devxChar_Monthly_DailyDeviation" runat="server" />
                <dxchartsui:WebChartControl ID="devxChart_Monthly_Present" runat="server" />
                <asp:CheckBox ID="chkboxMonth_Absent" runat="server" Checked="true" Text="7 Days Absent" />
                <asp:CheckBox ID="chkboxMonth_Weekly" runat="server" Checked="true" Text="Weekly 60 Hrs" />
                <dxchartsui:WebChartControl ID="devxChart_Monthly_Absent" runat="server" />
                <dxchartsui:WebChartControl ID="devxChart_Monthly_Weekly" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>

        <asp:UpdatePanel ID="UpdatePanel5" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <h3>Quarterly Deviation</h3>
                Employees <asp:Label ID="QuarterValue" runat="server" />
                <asp:LinkButton ID="btnQuarterExport" runat="server" Text="Export" OnClick="btnQuarterExport_Click" />
                <h3>Expected Deviation</h3>
                Employees <asp:Label ID="ExpectedValue" runat="server" />
                <asp:LinkButton ID="btnExpectedExport" runat="server" Text="Export" OnClick="btnExpectedExport_Click" />
                <dxchartsui:WebChartControl ID="devChart_Quarterly" runat="server" />
                <dxchartsui:WebChartControl ID="devxChart_Expected" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
