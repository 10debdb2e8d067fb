/*
 * XmlSerializer mapping for a DIN resource table document whose root ResourceTable element holds a
 * Rows list and a Symbols list. Each Row carries a string ID and a decimal From–To range. Each
 * Symbol carries an ID and Module entries, each with its own decimal From–To range and a
 * Parameters group of Parameter entries holding a Row string, a byte Precision and a decimal
 * Value. The classes only carry the loaded data; nothing here searches the ranges or checks that
 * From is below To.
 */
using System.Xml.Serialization;

namespace SelroLia.Gears.Plugin.Din
{
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class ResourceTable
	{
		
		/// <summary>
		/// Stays null when the document has no Rows element, while an empty Rows element gives an
		/// empty array, so readers must handle both.
		/// </summary>
		private ResourceTableRow[] rowsField;
		
		private ResourceTableSymbol[] symbolsField;
		
		/// <summary>
		/// Read and written as a Rows wrapper element with one Row child per item; IsNullable=false
		/// means a null item is not written as a nil element.
		/// </summary>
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
	public partial class ResourceTableRow
	{
		
		private string idField;
		
		/// <summary>
		/// From and To come from attributes; a missing attribute leaves 0, and text that XmlConvert
		/// cannot read as a decimal makes deserialization fail.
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
		
		private ResourceTableSymbolModule[] moduleField;
		
		private string idField;
		
		/// <summary>
		/// XmlElement on an array means Module elements repeat directly inside Symbol with no
		/// wrapper element, unlike Rows and Symbols on the root; with none present the array stays
		/// null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Module")]
		public ResourceTableSymbolModule[] Module
		{
			get
			{
				return this.moduleField;
			}
			set
			{
				this.moduleField = value;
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
	public partial class ResourceTableSymbolModule
	{
		
		/// <summary>
		/// A Module without a Parameters element leaves this null.
		/// </summary>
		private ResourceTableSymbolModuleParameters parametersField;
		
		private decimal fromField;
		
		private decimal toField;
		
		[System.Xml.Serialization.XmlElementAttribute()]
		public ResourceTableSymbolModuleParameters Parameters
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
	public partial class ResourceTableSymbolModuleParameters
	{
		
		private ResourceTableSymbolModuleParametersParameter[] parameterField;
		
		[System.Xml.Serialization.XmlElementAttribute("Parameter")]
		public ResourceTableSymbolModuleParametersParameter[] Parameter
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
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class ResourceTableSymbolModuleParametersParameter
	{
		
		/// <summary>
		/// Row is plain text; nothing here resolves it against the ID values in Rows.
		/// </summary>
		private string rowField;
		
		/// <summary>
		/// Precision is a byte, so attribute text with a fraction or outside 0 to 255 fails to
		/// load.
		/// </summary>
		private byte precisionField;
		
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
		public byte Precision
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
