// The status-change notifications of AdministrationDesktop/CommonControls/ServiceLevelNotifications.ascx. Its hidden
// field IncidentStatusNotificationData holds two counts (statuses, recipients), a notification rule id and name for
// each status, then an id and label for each recipient, each value followed by a comma; the statuses are the pairs
// before the recipients' ones. The field IncidentStatusNotificationStates holds the "rule id,recipient id" pairs that
// are checked, as the control reads it on save. Each status gets a row with a check box for each recipient.
function fServiceLevelNotification( dataID, statesID, tableID )
{
	var values = document.getElementById( dataID ).value.split( "," );
	var states = document.getElementById( statesID );
	var table = document.getElementById( tableID );
	var recipients = parseInt( values[1] );
	var statuses = ( values.length - 3 ) / 2 - recipients;
	var first = 2 + 2 * statuses;
	var checked = {};
	var stored = states.value.split( "," );
	var boxes = [];

	function fWrite()
	{
		var pairs = [];
		for( var b = 0; b < boxes.length; b++ )
		{
			if( boxes[b].checked )
			{
				pairs.push( boxes[b].pair );
			}
		}
		states.value = pairs.join( "," );
	}

	for( var p = 0; p + 1 < stored.length; p += 2 )
	{
		checked[stored[p] + "," + stored[p + 1]] = true;
	}
	var header = table.insertRow( -1 );
	header.insertCell( -1 );
	for( var r = 0; r < recipients; r++ )
	{
		header.insertCell( -1 ).appendChild( document.createTextNode( values[first + 2 * r + 1] ) );
	}
	for( var s = 0; s < statuses; s++ )
	{
		var row = table.insertRow( -1 );
		row.insertCell( -1 ).appendChild( document.createTextNode( values[2 + 2 * s + 1] ) );
		for( var r = 0; r < recipients; r++ )
		{
			var box = document.createElement( "input" );
			box.type = "checkbox";
			box.pair = values[2 + 2 * s] + "," + values[first + 2 * r];
			box.checked = true == checked[box.pair];
			box.onclick = fWrite;
			boxes.push( box );
			var cell = row.insertCell( -1 );
			cell.align = "center";
			cell.appendChild( box );
		}
	}
}
