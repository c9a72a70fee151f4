<%@ Page Language="C#" Inherits="Welririx.UI.Web.Controls.Page" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bill Types</title></head>
<body>
	<form id="form1" runat="server">
		<wx:Grid ID="grdBillTypes" runat="server" Handler="CloseView" />
	</form>
</body>
</html>
