/*
 * Describes an XML document for XmlSerializer: a ResourceTable root with a name attribute, a list
 * of Col entries that each carry an ID and a From/To decimal pair, and a list of Precision
 * entries. Each Precision has a byte Value and Symbol entries; each Symbol has an ID, a string
 * Value and Row entries; each Row has its own From/To pair and Parameter entries, which hold a Col
 * string and a decimal Value. Only ResourceTable carries XmlRoot, so it is the one type here that
 * can be the document element, and it sits in no namespace. Every property reads and writes its
 * field directly, with no checks.
 */
using System.Xml.Serialization;

namespace SelroLia.Gears.Plugin.Gost
{
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class ResourceTable
	{
		
		/// <summary>
		/// The array fields have no initializer, so they stay null until a caller assigns them or
		/// XmlSerializer meets the matching wrapper element. Readers must handle null as well as
		/// empty.
		/// </summary>
		private ResourceTableCol[] columnsField;
		
		private ResourceTablePrecision[] precisionsField;
		
		private string nameField;
		
		/// <summary>
		/// Serialized as a Columns wrapper whose children are Col elements; with IsNullable=false a
		/// null slot in the array writes no Col element.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Col", IsNullable=false)]
		public ResourceTableCol[] Columns
		{
			get
			{
				return this.columnsField;
			}
			set
			{
				this.columnsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayItemAttribute("Precision", IsNullable=false)]
		public ResourceTablePrecision[] Precisions
		{
			get
			{
				return this.precisionsField;
			}
			set
			{
				this.precisionsField = value;
			}
		}
		
		/// <summary>
		/// The attribute takes the property name as written, so in XML it is lowercase name, while
		/// every other attribute in this model is capitalized.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ResourceTableCol
	{
		
		private string idField;
		
		/// <summary>
		/// Decimal attributes use XML Schema number form whatever the current culture, so 0.5 and
		/// never 0,5. A missing attribute leaves the field at 0.
		/// </summary>
		private decimal fromField;
		
		private decimal toField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal From
		{
			get
			{
				return this.fromField;
			}
			set
			{
				this.fromField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal To
		{
			get
			{
				return this.toField;
			}
			set
			{
				this.toField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ResourceTablePrecision
	{
		
		private ResourceTablePrecisionSymbol[] symbolsField;
		
		/// <summary>
		/// Because Value is a byte, the attribute must be a whole number from 0 to 255; anything
		/// else makes deserialization fail.
		/// </summary>
		private byte valueField;
		
		[System.Xml.Serialization.XmlArrayItemAttribute("Symbol", IsNullable=false)]
		public ResourceTablePrecisionSymbol[] Symbols
		{
			get
			{
				return this.symbolsField;
			}
			set
			{
				this.symbolsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public byte Value
		{
			get
			{
				return this.valueField;
			}
			set
			{
				this.valueField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ResourceTablePrecisionSymbol
	{
		
		/// <summary>
		/// Nesting continues here: each Symbol owns Rows, and each Row owns Parameters.
		/// </summary>
		private ResourceTablePrecisionSymbolRow[] rowsField;
		
		private string idField;
		
		private string valueField;
		
		[System.Xml.Serialization.XmlArrayItemAttribute("Row", IsNullable=false)]
		public ResourceTablePrecisionSymbolRow[] Rows
		{
			get
			{
				return this.rowsField;
			}
			set
			{
				this.rowsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Value
		{
			get
			{
				return this.valueField;
			}
			set
			{
				this.valueField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ResourceTablePrecisionSymbolRow
	{
		
		private ResourceTablePrecisionSymbolRowParameter[] parametersField;
		
		private decimal fromField;
		
		private decimal toField;
		
		[System.Xml.Serialization.XmlArrayItemAttribute("Parameter", IsNullable=false)]
		public ResourceTablePrecisionSymbolRowParameter[] Parameters
		{
			get
			{
				return this.parametersField;
			}
			set
			{
				this.parametersField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal From
		{
			get
			{
				return this.fromField;
			}
			set
			{
				this.fromField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal To
		{
			get
			{
				return this.toField;
			}
			set
			{
				this.toField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ResourceTablePrecisionSymbolRowParameter
	{
		
		/// <summary>
		/// Col is a free string; nothing in these classes checks it against the ID of any Col
		/// element.
		/// </summary>
		private string colField;
		
		private decimal valueField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Col
		{
			get
			{
				return this.colField;
			}
			set
			{
				this.colField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal Value
		{
			get
			{
				return this.valueField;
			}
			set
			{
				this.valueField = value;
			}
		}
	}
}
