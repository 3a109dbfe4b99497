// The psdimage plugin of the article editor (TinyMCE 4): its toolbar button opens image.aspx in the editor's
// dialog; that page stores the chosen image in the database and calls insertImage(id) with the new image's id.
( function()
{
	if( window.tinymce )
	{
		tinymce.PluginManager.add( "psdimage", function( editor, url )
		{
			editor.addButton( "psdimage", {
				icon: "image",
				tooltip: "Insert image",
				onclick: function()
				{
					editor.windowManager.open( { title: "Insert image", url: url + "/image.aspx", width: 420, height: 80 } );
				}
			} );
		} );
	}
} )();

// image.aspx (in a frame of the editor's window): puts the stored image, as HTTPRequestImage.aspx serves it, into
// the body and closes the dialog
function insertImage( id )
{
	var editor = parent.tinymce.activeEditor;
	editor.insertContent( '<img src="../CommonDialogs/HTTPRequestImage.aspx?ImageID=' + id + '" />' );
	editor.windowManager.close();
}
