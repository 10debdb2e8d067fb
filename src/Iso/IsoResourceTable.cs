/*
 * XmlSerializer mapping for an ISO resource table document, built like the one in the Din
 * namespace but with a Columns list and diameter ranges in place of modules. The root
 * ResourceTable holds Columns of Col entries with a string ID and a byte Value, Rows of ID-tagged
 * decimal From–To ranges, and Symbols. Each Symbol holds a Diameters list whose Diameter entries
 * carry a From–To range and Parameter entries with Row, Precision and Value. Precision is text
 * here rather than a byte, so its content is not checked on load.
 */
using System.Xml.Serialization;

namespace SelroLia.Gears.Plugin.Iso
{
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class ResourceTable
	{
		
		/// <summary>
		/// Columns, Rows and Symbols each map to a wrapper element with named children (Col, Row,
		/// Symbol); an absent wrapper leaves the array null, an empty one gives an empty array.
		/// </summary>
		private ResourceTableCol[] columnsField;
		
		private ResourceTableRow[] rowsField;
		
		private ResourceTableSymbol[] symbolsField;
		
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
		
		[System.Xml.Serialization.XmlArrayItemAttribute("Row", IsNullable=false)]
		public ResourceTableRow[] Rows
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
		
		[System.Xml.Serialization.XmlArrayItemAttribute("Symbol", IsNullable=false)]
		public ResourceTableSymbol[] Symbols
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
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ResourceTableCol
	{
		
		private string idField;
		
		/// <summary>
		/// Value is a byte, so attribute text outside 0 to 255 or with a fraction fails to load; a
		/// missing attribute leaves 0.
		/// </summary>
		private byte valueField;
		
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
	public partial class ResourceTableRow
	{
		
		private string idField;
		
		/// <summary>
		/// From and To are decimal attributes read with XmlConvert; a missing one leaves 0 and
		/// unreadable text makes deserialization fail.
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
	public partial class ResourceTableSymbol
	{
		
		private ResourceTableSymbolDiameter[] diametersField;
		
		private string idField;
		
		/// <summary>
		/// Diameter entries sit inside a Diameters wrapper element under each Symbol, unlike the
		/// unwrapped Module entries of the Din table.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Diameter", IsNullable=false)]
		public ResourceTableSymbolDiameter[] Diameters
		{
			get
			{
				return this.diametersField;
			}
			set
			{
				this.diametersField = value;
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
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ResourceTableSymbolDiameter
	{
		
		private ResourceTableSymbolDiameterParameter[] parameterField;
		
		private decimal fromField;
		
		private decimal toField;
		
		/// <summary>
		/// Parameter elements repeat directly inside each Diameter with no wrapper; none present
		/// leaves the array null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Parameter")]
		public ResourceTableSymbolDiameterParameter[] Parameter
		{
			get
			{
				return this.parameterField;
			}
			set
			{
				this.parameterField = value;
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
	public partial class ResourceTableSymbolDiameterParameter
	{
		
		/// <summary>
		/// Row is plain text; nothing here resolves it against the ID values in Rows.
		/// </summary>
		private string rowField;
		
		/// <summary>
		/// Kept as a string, so any text loads as is and a missing attribute leaves null.
		/// </summary>
		private string precisionField;
		
		private decimal valueField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Row
		{
			get
			{
				return this.rowField;
			}
			set
			{
				this.rowField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Precision
		{
			get
			{
				return this.precisionField;
			}
			set
			{
				this.precisionField = value;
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
