<%@ Page Language="C#" Inherits="Welririx.UI.Web.Controls.Page" %>
<%-- Stand-in for the platform's correspondence setup lookup; not the real platform. --%>
<!DOCTYPE html>
<html>
<head runat="server"><title>Correspondence Process Setups</title></head>
<body>
	<form id="form1" runat="server">
		<wx:Grid ID="grdSetups" runat="server" Handler="OnSelectSetup" />
	</form>
</body>
</html>
