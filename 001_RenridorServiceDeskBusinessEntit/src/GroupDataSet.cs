/*
 * Defines a typed ADO.NET data set that holds one Groups table of GroupID, GroupName and
 * Description, with typed rows and row events. The public constructor builds the schema in
 * InitClass. The serialization constructor and ReadXmlSerializable instead read a schema, add an
 * empty GroupsDataTable carrying only table settings, and let Merge add the columns and data. The
 * cached table and column fields can fall out of step with the Tables collection, so InitVars
 * re-reads them by name after each rebuild, after Clone, and whenever a table or relation is
 * removed.
 */
namespace Renridor.ServiceDesk.BusinessEntities
{
	[System.Serializable]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.ComponentModel.ToolboxItem(true)]
	public class GroupDataSet : System.Data.DataSet
	{
		/// <summary>
		/// Cached reference behind the Groups property; it is null whenever no table named Groups
		/// is present.
		/// </summary>
		private GroupsDataTable tableGroups;

		public GroupDataSet()
		{
			this.InitClass();
			// Removing a table or relation re-runs InitVars through SchemaChanged, so the cache
			// drops a removed Groups table.
			System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler=new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
			this.Tables.CollectionChanged+=schemaChangedHandler;
			this.Relations.CollectionChanged+=schemaChangedHandler;
		}

		protected GroupDataSet(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context)
		{
			// The schema travels as a string under the key XmlSchema. Without it, the default
			// schema from InitClass is built and only the data is read.
			string strSchema=(string)info.GetValue("XmlSchema",typeof(string));
			if(strSchema!=null)
			{
				System.Data.DataSet ds=new System.Data.DataSet();
				System.Xml.XmlTextReader schemaReader=new System.Xml.XmlTextReader(new System.IO.StringReader(strSchema));
				// A null resolver stops the reader from fetching external resources named in the
				// schema text.
				schemaReader.XmlResolver=null;
				ds.ReadXmlSchema(schemaReader);
				if(ds.Tables["Groups"]!=null)
				{
					this.Tables.Add(new GroupsDataTable(ds.Tables["Groups"]));
				}
				this.DataSetName=ds.DataSetName;
				this.Prefix=ds.Prefix;
				this.Namespace=ds.Namespace;
				this.Locale=ds.Locale;
				this.CaseSensitive=ds.CaseSensitive;
				this.EnforceConstraints=ds.EnforceConstraints;
				// MissingSchemaAction.Add lets the merge create the columns the empty typed table
				// lacks. InitVars must follow so the column fields point at those columns.
				this.Merge(ds,false,System.Data.MissingSchemaAction.Add);
				this.InitVars();
			}
			else
			{
				this.InitClass();
			}
			// Reads the serialized row data into the tables set up above, so the schema must exist
			// first.
			this.GetSerializationData(info,context);
			System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler=new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
			this.Tables.CollectionChanged+=schemaChangedHandler;
			this.Relations.CollectionChanged+=schemaChangedHandler;
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public GroupsDataTable Groups
		{
			get
			{
				return this.tableGroups;
			}
		}

		public override System.Data.DataSet Clone()
		{
			// InitVars points the clone's cached table and columns at the clone's own objects
			// before the clone is returned.
			GroupDataSet cln=(GroupDataSet)base.Clone();
			cln.InitVars();
			return cln;
		}

		/// <summary>
		/// Returning false keeps the Tables collection from being serialized as a property; the
		/// constructors rebuild the table from the schema instead.
		/// </summary>
		protected override bool ShouldSerializeTables()
		{
			return false;
		}

		protected override bool ShouldSerializeRelations()
		{
			return false;
		}

		protected override void ReadXmlSerializable(System.Xml.XmlReader reader)
		{
			// Reset clears all tables first, so Groups is recreated from whatever the incoming XML
			// describes. If that XML has no Groups table, InitVars leaves the cached field null.
			this.Reset();
			System.Data.DataSet ds=new System.Data.DataSet();
			ds.ReadXml(reader);
			if(ds.Tables["Groups"]!=null)
			{
				this.Tables.Add(new GroupsDataTable(ds.Tables["Groups"]));
			}
			this.DataSetName=ds.DataSetName;
			this.Prefix=ds.Prefix;
			this.Namespace=ds.Namespace;
			this.Locale=ds.Locale;
			this.CaseSensitive=ds.CaseSensitive;
			this.EnforceConstraints=ds.EnforceConstraints;
			this.Merge(ds,false,System.Data.MissingSchemaAction.Add);
			this.InitVars();
		}

		protected override System.Xml.Schema.XmlSchema GetSchemaSerializable()
		{
			System.IO.MemoryStream stream=new System.IO.MemoryStream();
			// Writes the schema into memory and reads it back from position 0 to turn this set's
			// schema into an XmlSchema object.
			this.WriteXmlSchema(new System.Xml.XmlTextWriter(stream,null));
			stream.Position=0;
			return System.Xml.Schema.XmlSchema.Read(new System.Xml.XmlTextReader(stream),null);
		}

		internal void InitVars()
		{
			// The table is looked up by name, so the field is null if Groups was removed or never
			// read, and the column refresh is then skipped.
			this.tableGroups=(GroupsDataTable)this.Tables["Groups"];
			if(this.tableGroups!=null)
			{
				this.tableGroups.InitVars();
			}
		}

		private void InitClass()
		{
			this.DataSetName="GroupDataSet";
			this.Prefix="";
			this.Namespace="http://www.tempuri.org/GroupDataSet.xsd";
			this.Locale=new System.Globalization.CultureInfo("en-US");
			this.CaseSensitive=false;
			this.EnforceConstraints=true;
			this.tableGroups=new GroupsDataTable();
			this.Tables.Add(this.tableGroups);
		}

		private bool ShouldSerializeGroups()
		{
			return false;
		}

		private void SchemaChanged(object sender,System.ComponentModel.CollectionChangeEventArgs e)
		{
			// Only removals are handled: an added table does not replace the cached one until
			// InitVars runs from another path.
			if(e.Action==System.ComponentModel.CollectionChangeAction.Remove)
			{
				this.InitVars();
			}
		}

		public delegate void GroupsRowChangeEventHandler(object sender,GroupsRowChangeEvent e);

		[System.Diagnostics.DebuggerStepThrough]
		public class GroupsDataTable : System.Data.DataTable,System.Collections.IEnumerable
		{
			public const string TABLE_NAME="Groups";
			public const string GROUPID_FIELD="GroupID";
			public const string NAME_FIELD="GroupName";

			private System.Data.DataColumn columnGroupID;
			private System.Data.DataColumn columnGroupName;
			private System.Data.DataColumn columnDescription;

			internal GroupsDataTable() : base("Groups")
			{
				this.InitClass();
			}

			/// <summary>
			/// Copies only table-level settings, taking case sensitivity, locale and namespace just
			/// where they differ from the source's data set. Columns are left for a later Merge,
			/// and table.DataSet must not be null.
			/// </summary>
			internal GroupsDataTable(System.Data.DataTable table) : base(table.TableName)
			{
				if(table.CaseSensitive!=table.DataSet.CaseSensitive)
				{
					this.CaseSensitive=table.CaseSensitive;
				}
				if(table.Locale.ToString()!=table.DataSet.Locale.ToString())
				{
					this.Locale=table.Locale;
				}
				if(table.Namespace!=table.DataSet.Namespace)
				{
					this.Namespace=table.Namespace;
				}
				this.Prefix=table.Prefix;
				this.MinimumCapacity=table.MinimumCapacity;
				this.DisplayExpression=table.DisplayExpression;
			}

			[System.ComponentModel.Browsable(false)]
			public int Count
			{
				get
				{
					return this.Rows.Count;
				}
			}

			internal System.Data.DataColumn GroupIDColumn
			{
				get
				{
					return this.columnGroupID;
				}
			}

			internal System.Data.DataColumn GroupNameColumn
			{
				get
				{
					return this.columnGroupName;
				}
			}

			internal System.Data.DataColumn DescriptionColumn
			{
				get
				{
					return this.columnDescription;
				}
			}

			/// <summary>
			/// The cast holds because NewRowFromBuilder creates every row as a GroupsRow.
			/// </summary>
			public GroupsRow this[int index]
			{
				get
				{
					return (GroupsRow)this.Rows[index];
				}
			}

			public event GroupsRowChangeEventHandler GroupsRowChanged;

			public event GroupsRowChangeEventHandler GroupsRowChanging;

			public event GroupsRowChangeEventHandler GroupsRowDeleted;

			public event GroupsRowChangeEventHandler GroupsRowDeleting;

			public void AddGroupsRow(GroupsRow row)
			{
				this.Rows.Add(row);
			}

			public GroupsRow AddGroupsRow(long GroupID,string GroupName,string Description)
			{
				GroupsRow rowGroupsRow=(GroupsRow)this.NewRow();
				// Values go in the column order GroupID, GroupName, Description built in
				// InitClass. Rows.Add then throws on a duplicate GroupID or a null value, since
				// all three columns disallow nulls.
				rowGroupsRow.ItemArray=new object[] {
														GroupID,
														GroupName,
														Description};
				this.Rows.Add(rowGroupsRow);
				return rowGroupsRow;
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			public override System.Data.DataTable Clone()
			{
				GroupsDataTable cln=(GroupsDataTable)base.Clone();
				// The table-level clone also needs InitVars so its column fields refer to the
				// clone's own columns.
				cln.InitVars();
				return cln;
			}

			protected override System.Data.DataTable CreateInstance()
			{
				return new GroupsDataTable();
			}

			internal void InitVars()
			{
				this.columnGroupID=this.Columns["GroupID"];
				this.columnGroupName=this.Columns["GroupName"];
				this.columnDescription=this.Columns["Description"];
			}

			private void InitClass()
			{
				this.columnGroupID=new System.Data.DataColumn("GroupID",typeof(long),null,System.Data.MappingType.Element);
				this.Columns.Add(this.columnGroupID);
				this.columnGroupName=new System.Data.DataColumn("GroupName",typeof(string),null,System.Data.MappingType.Element);
				this.Columns.Add(this.columnGroupName);
				this.columnDescription=new System.Data.DataColumn("Description",typeof(string),null,System.Data.MappingType.Element);
				this.Columns.Add(this.columnDescription);
				// The last argument, false, makes GroupID unique without making it the table's
				// primary key.
				this.Constraints.Add(new System.Data.UniqueConstraint("GroupDataSetKey1",new System.Data.DataColumn[] {
																														  this.columnGroupID},false));
				this.columnGroupID.AllowDBNull=false;
				this.columnGroupID.Unique=true;
				this.columnGroupName.AllowDBNull=false;
				this.columnDescription.AllowDBNull=false;
			}

			public GroupsRow NewGroupsRow()
			{
				return (GroupsRow)this.NewRow();
			}

			protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder)
			{
				return new GroupsRow(builder);
			}

			protected override System.Type GetRowType()
			{
				return typeof(GroupsRow);
			}

			protected override void OnRowChanged(System.Data.DataRowChangeEventArgs e)
			{
				// The base event is raised first. The typed event follows only when it has
				// subscribers, with the row cast to GroupsRow.
				base.OnRowChanged(e);
				if(this.GroupsRowChanged!=null)
				{
					this.GroupsRowChanged(this,new GroupsRowChangeEvent((GroupsRow)e.Row,e.Action));
				}
			}

			protected override void OnRowChanging(System.Data.DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if(this.GroupsRowChanging!=null)
				{
					this.GroupsRowChanging(this,new GroupsRowChangeEvent((GroupsRow)e.Row,e.Action));
				}
			}

			protected override void OnRowDeleted(System.Data.DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if(this.GroupsRowDeleted!=null)
				{
					this.GroupsRowDeleted(this,new GroupsRowChangeEvent((GroupsRow)e.Row,e.Action));
				}
			}

			protected override void OnRowDeleting(System.Data.DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if(this.GroupsRowDeleting!=null)
				{
					this.GroupsRowDeleting(this,new GroupsRowChangeEvent((GroupsRow)e.Row,e.Action));
				}
			}

			public void RemoveGroupsRow(GroupsRow row)
			{
				this.Rows.Remove(row);
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		public class GroupsRow : System.Data.DataRow
		{
			private GroupsDataTable tableGroups;

			internal GroupsRow(System.Data.DataRowBuilder rb) : base(rb)
			{
				// Caches the owning table so the properties can index by its column objects.
				this.tableGroups=(GroupsDataTable)this.Table;
			}

			public long GroupID
			{
				get
				{
					// Reading a column that still holds DBNull, as on a fresh NewGroupsRow before
					// it is filled, throws an invalid cast.
					return (long)this[this.tableGroups.GroupIDColumn];
				}
				set
				{
					this[this.tableGroups.GroupIDColumn]=value;
				}
			}

			public string GroupName
			{
				get
				{
					return (string)this[this.tableGroups.GroupNameColumn];
				}
				set
				{
					this[this.tableGroups.GroupNameColumn]=value;
				}
			}

			public string Description
			{
				get
				{
					return (string)this[this.tableGroups.DescriptionColumn];
				}
				set
				{
					this[this.tableGroups.DescriptionColumn]=value;
				}
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		public class GroupsRowChangeEvent : System.EventArgs
		{
			private GroupsRow eventRow;
			private System.Data.DataRowAction eventAction;

			public GroupsRowChangeEvent(GroupsRow row,System.Data.DataRowAction action)
			{
				this.eventRow=row;
				this.eventAction=action;
			}

			public GroupsRow Row
			{
				get
				{
					return this.eventRow;
				}
			}

			public System.Data.DataRowAction Action
			{
				get
				{
					return this.eventAction;
				}
			}
		}
	}
}
