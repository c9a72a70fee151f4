<%@ Page Language="C#" Inherits="Welririx.Billing.ManageNSF" %>
<!DOCTYPE html>
<html>
<head runat="server">
	<title></title>
</head>
<body>
	<form id="form1" runat="server">
		<wx:NavigationBar ID="nvNSF" runat="server">
			<wx:Button ID="BtnSave" runat="server" Text="Save" Handler="OnClickSave" />
			<wx:Button ID="btnSpacer" runat="server" Text=" " Enabled="false" />
			<wx:Button ID="btnClose" runat="server" Text="Close" Handler="CloseView" />
		</wx:NavigationBar>
		<wx:GroupArea ID="gaNSFSetup" runat="server" GroupingText="NSF Setup">
			<div><wx:DropDownBox ID="ddbNSFSelectionRule" runat="server" Caption="Selection Rule" AutoPostBack="true" Handler="OnChangeSelectionRule" /></div>
			<div><wx:EditBox ID="ebBillType" runat="server" Caption="Bill Type" Handler="OnClickBillType" /></div>
			<div><wx:EditBox ID="ebCorrespondenceProcessSetup" runat="server" Caption="Correspondence Process Setup" ReadOnly="true" Handler="OnClickCorrespondenceProcessSetup" /></div>
		</wx:GroupArea>
	</form>
</body>
</html>
