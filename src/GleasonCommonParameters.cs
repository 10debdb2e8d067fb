/*
 * Holds the standards chosen for bevel and worm gear calculations, together with their
 * product-structure settings. XmlSerializer maps them to elements using the names given in the
 * attributes. Each class offers Clone, which copies the enum choices and clones the nested
 * settings. Each also offers value equality, with a hash code that mixes exactly the fields Equals
 * compares.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin
{
	[XmlRoot( ElementName = "BevelSettings" )]
	public class BevelSettings : IEquatable<BevelSettings>
	{
		/// <summary>
		/// Both standards default to Gost19624_74_19326_73, while AccuracyStandard has no
		/// initializer and so starts as its enum's default value.
		/// </summary>
		[XmlElement( ElementName = "GeometricAnalysisStandard" )]
		public CalcStandard GeometricAnalysisStandard { get; set; } = CalcStandard.Gost19624_74_19326_73;

		[XmlElement( ElementName = "CalculationStandard" )]
		public CalcStandard CalculationStandard { get; set; } = CalcStandard.Gost19624_74_19326_73;

		[XmlElement( ElementName = "AccuracyStandard" )]
		public BevelAccuracyStandard AccuracyStandard { get; set; }

		[XmlElement( ElementName = "ProductStructure" )]
		public ProductStructureSettings ProductStructure { get; set; } = new ProductStructureSettings( );

		/// <summary>
		/// ProductStructure is cloned so the copy does not share that object with the original; the
		/// enums are value types and are copied as they are.
		/// </summary>
		public BevelSettings Clone( ) => new BevelSettings
		{
			ProductStructure = ProductStructure.Clone( ),
			CalculationStandard = CalculationStandard,
			GeometricAnalysisStandard = GeometricAnalysisStandard,
			AccuracyStandard = AccuracyStandard
		};

		public override bool Equals( object obj )
		{
			return Equals( obj as BevelSettings );
		}

		/// <summary>
		/// Nested settings are compared through EqualityComparer.Default, which treats two nulls as
		/// equal and otherwise uses the equality of ProductStructureSettings itself.
		/// </summary>
		public bool Equals( BevelSettings other )
		{
			return other != null &&
				   EqualityComparer<ProductStructureSettings>.Default.Equals( ProductStructure, other.ProductStructure ) &&
				   GeometricAnalysisStandard == other.GeometricAnalysisStandard &&
				   CalculationStandard == other.CalculationStandard &&
				   AccuracyStandard == other.AccuracyStandard;
		}

		/// <summary>
		/// Combines the same four values that Equals compares, so equal settings produce equal
		/// hashes; the multiplications wrap on overflow in C#'s default unchecked context. Because
		/// every property is settable, an instance must not change while it is a key in a
		/// hash-based collection.
		/// </summary>
		public override int GetHashCode( )
		{
			var hashCode = -598686904;
			hashCode = hashCode * -1521134295 + EqualityComparer<ProductStructureSettings>.Default.GetHashCode( ProductStructure );
			hashCode = hashCode * -1521134295 + GeometricAnalysisStandard.GetHashCode( );
			hashCode = hashCode * -1521134295 + CalculationStandard.GetHashCode( );
			hashCode = hashCode * -1521134295 + AccuracyStandard.GetHashCode( );
			return hashCode;
		}
	}

	[XmlRoot( ElementName = "WormSettings" )]
	public class WormSettings
	{
		[XmlElement( ElementName = "CalculationStandard" )]
		public WormCalcStandard CalculationStandard { get; set; } = WormCalcStandard.Gost19650;

		[XmlElement( ElementName = "AccuracyStandard" )]
		public AccuracyStandard AccuracyStandard { get; set; }

		[XmlElement( ElementName = "StrengthStandard" )]
		public WormStrengthStandard StrengthStandard { get; set; }

		/// <summary>
		/// The XML element is named StandardParametersStandard while the property is named
		/// StandardControllStandard; the serializer reads and writes only the element name.
		/// </summary>
		[XmlElement( ElementName = "StandardParametersStandard" )]
		public WormStandardParametersType StandardControllStandard { get; set; }

		[XmlElement( ElementName = "ProductStructure" )]
		public ProductStructureSettings ProductStructure { get; set; } = new ProductStructureSettings( );

		/// <summary>
		/// The wheel has its own product-structure settings, separate from ProductStructure, and
		/// both Clone and Equals handle the two separately.
		/// </summary>
		[XmlElement( ElementName = "ProductStructureWheel" )]
		public ProductStructureSettings ProductStructureWheel { get; set; } = new ProductStructureSettings( );

		public WormSettings Clone( ) => new WormSettings
		{
			CalculationStandard = CalculationStandard,
			AccuracyStandard = AccuracyStandard,
			StrengthStandard = StrengthStandard,
			StandardControllStandard = StandardControllStandard,
			ProductStructure = ProductStructure.Clone( ),
			ProductStructureWheel = ProductStructureWheel.Clone( )
		};

		public override bool Equals( object obj )
		{
			return Equals( obj as WormSettings );
		}

		/// <summary>
		/// Has the same shape as the bevel comparison, but the class does not declare
		/// IEquatable&lt;WormSettings&gt;, so this overload is reached through direct calls or
		/// through Equals(object).
		/// </summary>
		public bool Equals( WormSettings other )
		{
			return other != null &&
				   CalculationStandard == other.CalculationStandard &&
				   AccuracyStandard == other.AccuracyStandard &&
				   StrengthStandard == other.StrengthStandard &&
				   StandardControllStandard == other.StandardControllStandard &&
				   EqualityComparer<ProductStructureSettings>.Default.Equals( ProductStructure, other.ProductStructure ) &&
				   EqualityComparer<ProductStructureSettings>.Default.Equals( ProductStructureWheel, other.ProductStructureWheel );
		}

		public override int GetHashCode( )
		{
			var hashCode = -598686904;
			hashCode = hashCode * -1521134295 + CalculationStandard.GetHashCode( );
			hashCode = hashCode * -1521134295 + AccuracyStandard.GetHashCode( );
			hashCode = hashCode * -1521134295 + StrengthStandard.GetHashCode( );
			hashCode = hashCode * -1521134295 + StandardControllStandard.GetHashCode( );
			hashCode = hashCode * -1521134295 + EqualityComparer<ProductStructureSettings>.Default.GetHashCode( ProductStructure );
			hashCode = hashCode * -1521134295 + EqualityComparer<ProductStructureSettings>.Default.GetHashCode( ProductStructureWheel );
			return hashCode;
		}
	}
}
