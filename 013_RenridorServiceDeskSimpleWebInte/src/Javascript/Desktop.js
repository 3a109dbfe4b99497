// Frames of the main window and of the desktops.
// default.aspx (the main window): the desktop frame and the bottom bar that switches desktops; the server
// writes gPSDDesktopPermissions (which desktops the user may read) and PSDDefaultDesktopID (the last one used).
// <Desktop>/Default.aspx: the left menu frame (PSDMenuFRAME), the list frame and the preview frame, loaded
// through gDesktopContentsLoader by the pages inside them.
// <Desktop>/DesktopLeftMenu.aspx: fLoadSelection / PSD_LoadSelection / PHD_LoadSelection load the page of the
// chosen tab (gPSDMenuTargets, by tab ID) into the list frame.

var gPSDDesktopFolders = { HDD: "IncidentManagementDesktop", KBD: "KnowledgeBaseDesktop", RD: "ReportsDesktop", AD: "AdministrationDesktop" };
var gPSDDesktopOrder = [ "HDD", "KBD", "RD", "AD" ];

function fFrame( id )
{
	var frame = document.getElementById( id );
	return frame ? frame.contentWindow : null;
}

// main window: show a desktop the user may read (the wanted one, else the first allowed)
function fShowDesktop( desktopID )
{
	var permissions = window.gPSDDesktopPermissions;
	if( permissions && !( permissions[desktopID] && permissions[desktopID].Read ) )
	{
		desktopID = null;
		for( var i = 0; i < gPSDDesktopOrder.length; i++ )
		{
			if( permissions[gPSDDesktopOrder[i]] && permissions[gPSDDesktopOrder[i]].Read )
			{
				desktopID = gPSDDesktopOrder[i];
				break;
			}
		}
	}
	if( !desktopID || !gPSDDesktopFolders[desktopID] )
	{
		desktopID = "HDD";
	}
	window.gPSDCurrentDesktopID = desktopID;
	document.getElementById( "PSDDesktopFRAME" ).src = gPSDDesktopFolders[desktopID] + "/Default.aspx";
	var bar = fFrame( "PSDBottomBarFRAME" );
	if( bar && bar.fSelectDesktopTab )
	{
		bar.fSelectDesktopTab( desktopID );
	}
}

function fShowDefaultDesktop()
{
	fShowDesktop( window.PSDDefaultDesktopID || "HDD" );
}

// desktop: the pages call the menu frame as parent.PSDMenuFRAME; every page renames its window (window.name =
// PSD_PAGENAME), so the frame is found by its element
try
{
	Object.defineProperty( window, "PSDMenuFRAME", { configurable: true, get: function() { return fFrame( "PSDMenuFRAME" ); } } );
}
catch( e ) {}

// desktop: loads pages into the list (master) and preview frames
var gDesktopContentsLoader = {
	LoadMaster: function( url )
	{
		this.ShowPreview( false );
		document.getElementById( "PSDMasterFRAME" ).src = url;
		var preview = document.getElementById( "PSDPreviewFRAME" );
		if( preview )
		{
			preview.src = "../blank.htm";
		}
	},
	LoadPreview: function( url )
	{
		var preview = document.getElementById( "PSDPreviewFRAME" );
		if( !preview )
		{
			return;
		}
		this.ShowPreview( true );
		preview.src = url;
	},
	ShowPreview: function( show )
	{
		var frameset = document.getElementById( "PSDContentsFRAMESET" );
		if( frameset )
		{
			frameset.rows = show ? "55%,45%" : "100%,0";
		}
	}
};

// desktop: a preview changed its entity, so the list is read again
function fRefreshContent()
{
	var master = fFrame( "PSDMasterFRAME" );
	if( master )
	{
		if( master.PSD_GlobalRefresh )
		{
			master.PSD_GlobalRefresh( "" );
		}
		else
		{
			master.location.reload();
		}
	}
}

// desktop: the menu (tree of the knowledge base) is read again
function fRefreshMenu()
{
	var menu = fFrame( "PSDMenuFRAME" );
	if( menu )
	{
		if( menu.PSD_GlobalRefresh )
		{
			menu.PSD_GlobalRefresh( "" );
		}
		else
		{
			menu.location.reload();
		}
	}
}

// left menu: load the page of the tab at this position
function fLoadSelection( index )
{
	var tab = document.getElementById( "LeftMenuTabStrip_" + index );
	var targets = window.gPSDMenuTargets || {};
	var url = tab ? targets[tab.getAttribute( "tabid" )] : null;
	if( url && parent.gDesktopContentsLoader )
	{
		parent.gDesktopContentsLoader.LoadMaster( url );
	}
}
var PSD_LoadSelection = fLoadSelection;
var PHD_LoadSelection = fLoadSelection;
