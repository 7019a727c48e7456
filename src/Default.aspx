<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="iTextSharpExample._Default" %>
<!DOCTYPE html>
<html>
<head><title>Customer Order Details</title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="pdfReportFromDatabase" runat="server" Text="PDF report from database" OnClick="pdfReportFromDatabase_Click" />
<asp:Repeater ID="cusDptInfo" runat="server" OnItemDataBound="cusDptInfo_ItemDataBound">
<ItemTemplate>
<table>
<tr><td>Order <%# Eval("OrderID") %></td><td><%# Eval("CustomerName") %></td></tr>
<asp:Repeater ID="rptItemList" runat="server">
<ItemTemplate><tr><td><%# Eval("ItemName") %></td><td><%# Eval("Amount") %></td></tr></ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="rptOrderedTotAmount" runat="server">
<HeaderTemplate><tr><td>Total</td><td></HeaderTemplate>
<ItemTemplate><%# Eval("TotalAmount") %></ItemTemplate>
<FooterTemplate></td></tr></FooterTemplate>
</asp:Repeater>
</table>
</ItemTemplate>
</asp:Repeater>
</form>
</body>
</html>
