// The permission grid of AdministrationDesktop/CommonControls/RoleItems.ascx. Its hidden field RoleItemData holds
// the items in groups of 56 values: item id, item name, the create, read, update and delete flags (true or 1:
// granted; false or 0: not granted; grey: the item has no such right), then 50 ids of the item's subtree. Each
// flag gets a check box; the field is written back with 1 or 0 for each flag, as the control reads it on save.
function fRoleItems( fieldID, tableID, readOnly )
{
	var field = document.getElementById( fieldID );
	var table = document.getElementById( tableID );
	var values = field.value.split( "," );
	var boxes = [];

	function fWrite()
	{
		for( var b = 0; b < boxes.length; b++ )
		{
			values[boxes[b].index] = boxes[b].checked ? "1" : "0";
		}
		field.value = values.join( "," );
	}

	for( var i = 0; i + 5 < values.length; i += 56 )
	{
		var row = table.insertRow( -1 );
		row.insertCell( -1 ).appendChild( document.createTextNode( values[i + 1] ) );
		for( var f = i + 2; f < i + 6; f++ )
		{
			var value = values[f].toLowerCase();
			var box = document.createElement( "input" );
			box.type = "checkbox";
			box.index = f;
			box.checked = ( "true" == value || "1" == value );
			box.disabled = readOnly || "grey" == value;
			box.onclick = fWrite;
			boxes.push( box );
			var cell = row.insertCell( -1 );
			cell.align = "center";
			cell.appendChild( box );
		}
	}
	if( "" != field.value )
	{
		fWrite();
	}
}
