/*
 * Holds how rendered chart images are deployed on a web server: the folder they are written to,
 * the URL template they are served from, their image format and a deployment scenario. Each
 * setting has a ShouldSerialize and Reset pair that compares against its default, and the
 * parameterless ShouldSerialize and Reset combine all four. UpdateCircularFilenames turns the URL
 * template into concrete names, filling a #SEQNUM(n) placeholder with a number that cycles from 0
 * to n-1, and publishes them through the read-only Resolved properties.
 */
using System;
using System.Resources;
using System.ComponentModel;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.IO;

namespace Infragistics.WebUI.UltraWebChart
{
	/// <summary>
    /// Class WebDeploymentScenario.
	/// </summary>
	public class WebDeploymentScenario : ChartAppearance
	{
		#region Member Variables
		/// <summary>
		/// These defaults match the Reset methods; the static defaults at the end of the class are
		/// initialized before any instance exists, so these initializers see their values.
		/// </summary>
		private ImageDeploymentScenario	scenario = ImageDeploymentScenario.All;

		private string					filePath = DeffilePath;


		private string					imageURL = DefimageURL;

		/// <summary>
		/// The four resolved fields stay empty until UpdateCircularFilenames fills them; the 1 pair
		/// names the chart image and the 2 pair the same name with a Base_ prefix.
		/// </summary>
		private string					imageURLResolved1 = "";

		private string					imageURLResolved2 = "";

		private string					filePathResolved1 = "";

		private string					filePathResolved2 = "";

		private ImageFormat				imageFormat	= ImageFormat.Png;
		#endregion Member Variables

		#region Constructors
		/// <summary>
		///  Constructor
		/// </summary>
		public WebDeploymentScenario( )
		{
		}
		
		/// <summary>
		///  Constructor
		/// </summary>
		public WebDeploymentScenario( Infragistics.UltraChart.Resources.IChartComponent component ) 
			: base( component )
		{
		}
		#endregion Constructors

		#region ToString Overridden
		/// <summary>
		/// Shows the scenario name, e.g. All for the default.
		/// </summary>
		public override string ToString()
		{
			return scenario.ToString();
		}
		#endregion ToString Overridden

		#region ImageURL Properties
		[LocalizedDescription("SR_53")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string ImageURLResolved1
		{
			get
			{
				return imageURLResolved1;
			}
		}

		[LocalizedDescription("SR_53")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string ImageURLResolved2
		{
			get
			{
				return imageURLResolved2;
			}
		}

		[LocalizedDescription("SR_54")]
		[NotifyParentProperty(true)]
		public string ImageURL
		{
			get
			{
				return imageURL;
			}
			set
			{
				imageURL = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageURL()
		{
			// A null value or the default template is not serialized.
			return imageURL != null && imageURL.Equals( DefimageURL ) == false;
		}

		/// <summary>
		/// Resets the ImageURL property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageURL()
		{
			ImageURL = DefimageURL;
		}
		
		#endregion ImageURL Properties

		#region FilePath Properties
		[LocalizedDescription("SR_55")]
		[NotifyParentProperty(true)]
		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFilePath()
		{
			return filePath != null && filePath.Equals( DeffilePath ) == false;
		}

		/// <summary>
		/// Resets the FilePath property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFilePath()
		{
			FilePath = DeffilePath;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string FilePathResolved1
		{
			get
			{
				return filePathResolved1;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string FilePathResolved2
		{
			get
			{
				return filePathResolved2;
			}
		}
		#endregion FilePath Properties

		#region Scenario Properties
		[LocalizedDescription("SR_56")]
		[NotifyParentProperty(true)]
		public ImageDeploymentScenario Scenario
		{
			get
			{
				return scenario;
			}
			set
			{
				scenario = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeScenario()
		{
			return scenario != ImageDeploymentScenario.All;
		}

		/// <summary>
		/// Resets the Scenario property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScenario()
		{
			Scenario = ImageDeploymentScenario.All;
		}
		#endregion Scenario Properties

		#region ImageType Properties
		[LocalizedDescription("SR_57")]
		[NotifyParentProperty(true)]
		public ImageFormat ImageType
		{
			get
			{
				return imageFormat;
			}
			set
			{
				imageFormat = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageType()
		{
			return ImageType != ImageFormat.Png;
		}

		/// <summary>
		/// Resets the ImageType property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageType()
		{
			ImageType = ImageFormat.Png;
		}
		#endregion ImageType Properties

		#region Serialization
		/// <summary>
		/// True when any of the four settings differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize( )
		{
			return ShouldSerializeFilePath( ) || 
					ShouldSerializeImageType( ) || 
					ShouldSerializeImageURL( ) ||
					ShouldSerializeScenario( );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Reset( )
		{
			ResetFilePath( );
			ResetImageType( );
			ResetImageURL( );
			ResetScenario( );
		}
		#endregion Serialization

		/// <summary>
		/// Requires a non-null ImageURL; mappedPath is the physical folder searched for earlier
		/// images and prefixed to the resolved file paths.
		/// </summary>
		public void UpdateCircularFilenames( string mappedPath )
		{
			long			seq			= -1;
			long			seqmax		= 1;
			string			remains		= (string)imageURL.Clone( );
			string			surl		= "";

			string[]		splits		= remains.Split( '/' );

			// Splits the URL into a directory prefix ending in a slash and a file name: a/b/c.jpg
			// gives surl a/b/ and remains c.jpg, while a URL without a slash leaves surl empty.
			if ( splits.Length > 1 )
			{
				for ( int i = splits.Length - 2; i > -1; i-- )
				{
					surl	= splits[i] + "/" + surl;
				}

				remains		= splits[splits.Length-1];
			}

			string			filen	= (string)remains.Clone( );
			string			resoln	= (string)remains.Clone( );

			// Matches the placeholder with optional spaces, e.g. #SEQNUM(100) or #SEQNUM ( 100 ),
			// and captures the cycle length.
			string			dir		= @"#SEQNUM\s*\(\s*(\d+)\s*\)";
			DateTime		ifd		= DateTime.MinValue;
			#region Circular Sequence
			if ( Regex.Match( remains, dir ).Success )
			{
				MatchCollection		mc = Regex.Matches( remains, dir );
				// Only the first placeholder's count is used; a count of zero makes the modulo
				// below throw DivideByZeroException.
				seqmax					= Int64.Parse( mc[0].Groups[1].Value ); 
				// Three forms are built from the file name: a wildcard for the directory listing,
				// a regex that captures the number from existing names and a template where KXRX
				// marks the new number. For Chart_#SEQNUM(100).jpg they are Chart_*.jpg*,
				// Chart_\s*(\d+)\s*.jpg and Chart_KXRX.jpg.
				remains					= Regex.Replace( remains, dir, @"*" );
				remains					+= @"*";
				filen					= Regex.Replace( filen, dir, @"\s*(\d+)\s*" );
				resoln					= Regex.Replace( resoln, dir, @"KXRX" );
		
				string[] jpgs			= Directory.GetFiles( mappedPath, remains );

				foreach( string tmp in jpgs )
				{
					System.Console.WriteLine( tmp );

					// Of the matching files, the one with the latest last-write time wins and its
					// number becomes seq.
					MatchCollection	mc2 = Regex.Matches( tmp, filen );				
					if ( mc2.Count > 0 && mc2[0].Success )
					{
						Int64		tmpseq	= Int64.Parse( mc2[0].Groups[1].Value );
						DateTime	tmpfd	= File.GetLastWriteTime( tmp );
						if ( tmpfd.CompareTo( ifd ) > 0 )
						{
							ifd = tmpfd;
							seq = tmpseq;
						}
					}
				}

				// The next number wraps at seqmax: a newest Chart_41.jpg gives 42, a newest
				// Chart_99.jpg gives 0, and with no earlier files seq stays -1 and becomes 0.
				seq++;
				seq %= seqmax;
				resoln	= resoln.Replace( "KXRX", seq.ToString() );
			}
			#endregion Circular Sequence


			// Without a placeholder resoln is the file name unchanged, so every call resolves to
			// the same names.
			imageURLResolved1		= surl + resoln;
			filePathResolved1		= mappedPath + @"\" + resoln;

			// With surl ChartImages/ and resoln Chart_42.jpg the second URL is
			// ChartImages/Base_Chart_42.jpg.
			imageURLResolved2		= surl + @"Base_" + resoln;
			filePathResolved2		= mappedPath + @"\Base_" + resoln;
		}


		/// <summary>
		/// Defaults used by the field initializers, the ShouldSerialize checks and the Reset
		/// methods.
		/// </summary>
		private static string		DeffilePath = @"ChartImages";
		private static string		DefimageURL = @"ChartImages/Chart_#SEQNUM(100).jpg";
	}
}
