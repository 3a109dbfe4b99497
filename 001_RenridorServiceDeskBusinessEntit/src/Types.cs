/*
 * Holds shared helper types for entities: fixed length limits for stored text, an error message
 * list that prints one message per line, a search request that pairs an entity with a mask and a
 * filter table, and a date-time range.
 */
namespace Renridor.ServiceDesk.BusinessEntities
{
  	public class DataBaseConstantLenght	
	{
		#region List of Contants
		public const uint MaxNameLenght=100; // Max lenght for all entity Names
		public const uint MaxDescriptionLenght=3000;
		public const uint MaxValueLenght=4000;
		public const uint MaxFilePathLenght=500;		
		public const uint MaxTitleLenght=255;


		public const uint User_MaxTelephoneLenght=100;
		public const uint User_MaxZIPPostalCodeLenght=100;				
		public const uint User_MaxEmailWebPageLenght=200;									
		public const uint User_MaxDescriptionLenght=1000;
		public const uint User_MaxUsernameLenght=100;
		public const uint User_MinPasswordLenght=5;
		public const uint User_MaxPasswordLenght=100;
		public const uint User_MaxStreetLenght=500;
		#endregion

		public  DataBaseConstantLenght()
		{			
		}
	}

	
	public class EntityErrorMessage
	{
		public System.Collections.ArrayList Messages=new System.Collections.ArrayList();
		public override string ToString()
		{
			// Each message gets a trailing newline, so messages a and b give a, newline, b,
			// newline, and an empty list gives an empty string.
			string strOut="";
			foreach(string strMessage in this.Messages)
			{
				strOut+=strMessage+"\n";
			}
			return strOut;
		}
	}
	public class FindEntityData
	{
		private IEntity _objEntity;
		private IEntity _objEntityMask; 
		private System.Collections.Hashtable _objFindFilter;
		/// <summary>
		/// The filter table is created in both constructors and the field is never reassigned, so
		/// FindFilter always returns it.
		/// </summary>
		public FindEntityData(IEntity find, IEntity mask)
		{
			this._objEntity=find;
			this._objEntityMask=mask;
			this._objFindFilter=new System.Collections.Hashtable();
		}
		public FindEntityData()
		{
			this._objEntity=null;
			this._objEntityMask=null;
			this._objFindFilter=new System.Collections.Hashtable();
		}
		~FindEntityData()
		{
			// The finalizer only empties the filter table.
			this._objFindFilter.Clear();
		}

		public IEntity Entity
		{
			get
			{
				// After the parameterless constructor, reading Entity or EntityMask throws
				// ArgumentNullException until that property is assigned.
				if(this._objEntity==null)
				{
					throw new System.ArgumentNullException();				
				}
				return this._objEntity;
			}
			set
			{
				this._objEntity=value;
			}
		}
		public IEntity EntityMask
		{
			get
			{
				if(this._objEntityMask==null)
				{
					throw new System.ArgumentNullException();				
				}
				return this._objEntityMask;			
			}
			set
			{
				this._objEntityMask=value;
			}
		}

		public System.Collections.Hashtable FindFilter
		{
			get
			{
				if(this._objFindFilter==null)
				{
					throw new System.ArgumentNullException();
				}
				return this._objFindFilter;
			}
		}
	}
	public class DateTimeRange
	{
		public System.DateTime StartDateTime;
		public System.DateTime EndtDateTime;
		public DateTimeRangeEnum DateTimeRangeEnum;
	}
}
