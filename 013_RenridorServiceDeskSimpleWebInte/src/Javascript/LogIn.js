// Log-in page.
// PSD_ShowLoginWindow: the log-in page always shows in the main window; asked for inside a desktop frame
// (the session ended) or in a popup, it takes the place of the main window.
// PSD_UpdateNTLMLoginName: asks HTTPRequestNTLMLogin.aspx for the Windows account of the visitor (known
// only under Windows integrated authentication) and offers it as the user name.

function PSD_ShowLoginWindow()
{
	try
	{
		// only a window of this application (reading its address throws for another site)
		if( window.opener && !window.opener.closed && window.opener.top.location.href )
		{
			window.opener.top.location = window.location.href;
			window.close();
			return;
		}
	}
	catch( e ) {}
	if( window.top != window.self )
	{
		window.top.location = window.location.href;
	}
}

function PSD_UpdateNTLMLoginName()
{
	var userName = document.getElementById( "UserNameTextBox" );
	if( !userName || "" != userName.value || !window.XMLHttpRequest )
	{
		return;
	}
	var request = new XMLHttpRequest();
	request.onreadystatechange = function()
	{
		if( 4 == request.readyState && 200 == request.status )
		{
			var accountName = request.responseText.replace( /^\s+|\s+$/g, "" );
			if( "" != accountName && accountName.length < 256 && "" == userName.value )
			{
				userName.value = accountName;
			}
		}
	};
	request.open( "GET", "HTTPRequestNTLMLogin.aspx", true );
	request.send( null );
}
