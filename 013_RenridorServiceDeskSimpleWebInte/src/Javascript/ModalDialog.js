// Browser stand-in for the Internet Explorer-only modal dialog calls the pages make: window.showModalDialog
// (confirmation, message, forgotten password, upload, language import and export format popups) and the
// window.dialogWidth / window.dialogHeight a modal page sets to size itself; and for Internet Explorer's
// document.getElementById, which also finds an element by its name (the pages set the focus by a control's name).
// Other browsers have no blocking dialog: the page opens in a centred popup window instead, the click that
// opened it is held back, and when the popup closes the same click is made again, so the page posts back
// after the dialog has answered (through the session), as it did when the dialog blocked the script.
(function()
{
	if( window.showModalDialog )
	{
		return;
	}

	var gReplaying = false;

	function fSize( features, name, fallback )
	{
		var match = new RegExp( name + "\\s*[:=]\\s*(\\d+)", "i" ).exec( features || "" );
		return match ? parseInt( match[1], 10 ) : fallback;
	}

	window.showModalDialog = function( url, args, features )
	{
		if( gReplaying )
		{
			return window.returnValue;
		}
		var width = fSize( features, "dialogWidth", 400 );
		var height = fSize( features, "dialogHeight", 300 );
		var left = Math.max( 0, ( screen.width - width ) / 2 );
		var top = Math.max( 0, ( screen.height - height ) / 2 );
		var dialog = window.open( url, "", "toolbar=0,status=0,resizable=1,scrollbars=1,width=" + width + ",height=" + height + ",left=" + left + ",top=" + top );
		if( !dialog )
		{
			return undefined;
		}
		dialog.dialogArguments = args;

		// hold back the click that opened the dialog and make it again when the dialog closes
		var e = window.event;
		var source = e ? ( e.currentTarget || e.srcElement ) : null;
		if( e && "click" == e.type && source && source.click )
		{
			if( e.preventDefault ) e.preventDefault();
			if( e.stopImmediatePropagation ) e.stopImmediatePropagation();
			var timer = window.setInterval( function()
			{
				if( dialog.closed )
				{
					window.clearInterval( timer );
					gReplaying = true;
					try { source.click(); } finally { gReplaying = false; }
				}
			}, 200 );
			// ends the handler here too: an inline onclick often posts back right after the call
			throw "showModalDialog: the click is made again when the dialog closes";
		}
		return undefined;
	};

	// a modal page sizes its window through dialogWidth / dialogHeight ("360px")
	function fDialogSize( name, isWidth )
	{
		var value = "";
		try
		{
			Object.defineProperty( window, name, {
				configurable: true,
				get: function() { return value; },
				set: function( v )
				{
					value = v;
					var px = parseInt( v, 10 );
					if( !isNaN( px ) )
					{
						try { window.resizeTo( isWidth ? px : window.outerWidth, isWidth ? window.outerHeight : px ); } catch( ex ) {}
					}
				}
			} );
		}
		catch( ex ) {}
	}
	fDialogSize( "dialogWidth", true );
	fDialogSize( "dialogHeight", false );

	var fGetElementById = document.getElementById;
	document.getElementById = function( id )
	{
		var element = fGetElementById.call( document, id );
		if( !element )
		{
			element = document.getElementsByName( id )[0] || null;
		}
		return element;
	};
})();
