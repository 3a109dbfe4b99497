<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.BottomBarFrame" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="Styles/Styles.css" />
	<script type="text/javascript">
	// the desktop tabs: those the user may not read are hidden, the one shown is marked
	function fSelectDesktopTab( desktopID )
	{
		var ids = [ "HDD", "KBD", "RD", "AD" ];
		for( var i = 0; i < ids.length; i++ )
		{
			var tab = document.getElementById( "Tab" + ids[i] );
			var permissions = parent.gPSDDesktopPermissions;
			tab.style.display = ( !permissions || ( permissions[ids[i]] && permissions[ids[i]].Read ) ) ? "" : "none";
			tab.className = ( ids[i] == desktopID ) ? "psDesktopTabSelected" : "psDesktopTab";
		}
	}
	function fSwitchDesktop( desktopID )
	{
		if( parent.fShowDesktop )
		{
			parent.fShowDesktop( desktopID );
		}
		return false;
	}
	</script>
</head>
<body class="psBottomBar" onload="fSelectDesktopTab( parent.gPSDCurrentDesktopID || parent.PSDDefaultDesktopID )">
	<table cellspacing="0" cellpadding="0" class="psDesktopTabs">
		<tr>
			<td id="TabHDD" class="psDesktopTab"><a href="#" onclick="return fSwitchDesktop('HDD')"><img src="Images/bar_bottom_ico_sales.gif" alt="" /> <%= HelpDeskDesktop %></a></td>
			<td id="TabKBD" class="psDesktopTab"><a href="#" onclick="return fSwitchDesktop('KBD')"><img src="Images/bar_bottom_ico_sales.gif" alt="" /> <%= KnowledgeBaseDesktop %></a></td>
			<td id="TabRD" class="psDesktopTab"><a href="#" onclick="return fSwitchDesktop('RD')"><img src="Images/bar_bottom_ico_sales.gif" alt="" /> <%= ReportsDesktop %></a></td>
			<td id="TabAD" class="psDesktopTab"><a href="#" onclick="return fSwitchDesktop('AD')"><img src="Images/bar_bottom_ico_sales.gif" alt="" /> <%= AdministrationDesktop %></a></td>
		</tr>
	</table>
</body>
</html>
