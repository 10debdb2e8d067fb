/*
 * Holds a gear symbol's dimensions, mirrored in named connector parameters. The constructor reads
 * each value by name, with 0 when the name is missing. Save replaces the properties with values
 * computed for the given tooth type and writes each one back under the same name, so the connector
 * and the object agree afterwards. The internal-gear subclass adds a center distance and the
 * pinion's HalfDa using the same read and write pattern.
 */
using SelroLia.Gears.Model;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    internal class SymbolDrawingParameters
    {
        /// <summary>
        /// Kept from construction so that Save writes back to the same connector the values were
        /// read from.
        /// </summary>
        protected ConnectorParameters _connectorParameters;

        public double HalfDa { get; set; }
        public double HalfDf { get; set; }
        public double Depth { get; set; }
        public double ChamferOffset1 { get; set; }
        public double ChamferOffset2 { get; set; }
        public double ChamferOffsetRight1 { get; set; }
        public double ChamferOffsetRight2 { get; set; }

        public SymbolDrawingParameters(ConnectorParameters connectorParameters)
        {
            _connectorParameters = connectorParameters;
            HalfDa = GetValue(connectorParameters, Constants.HalfDa);
            HalfDf = GetValue(connectorParameters, Constants.HalfDf);
            Depth = GetValue(connectorParameters, Constants.ChamferDepthLineName);
            ChamferOffset1 = GetValue(connectorParameters, Constants.ChamferOffset1Name);
            ChamferOffset2 = GetValue(connectorParameters, Constants.ChamferOffset2Name);
            // Must follow the reads of ChamferOffset1 and ChamferOffset2, which are the fallbacks:
            // a connector holding ChamferOffset1 = 2 and no right-side entry gives
            // ChamferOffsetRight1 = 2.
            ChamferOffsetRight1 = GetValue(connectorParameters, Constants.ChamferOffsetRight1Name, ChamferOffset1);
            ChamferOffsetRight2 = GetValue(connectorParameters, Constants.ChamferOffsetRight2Name, ChamferOffset2);
        }

        /// <summary>
        /// Find returns -1 for an unknown name, and then the default is returned.
        /// </summary>
        protected double GetValue(ConnectorParameters connectorParameters, string name, double defaultValue = 0)
        {
            int index = connectorParameters.Find(name);

            if (index != -1)
                return connectorParameters.GetRealValue(index);

            return defaultValue;
        }

        /// <summary>
        /// dialogData is not read here; the subclass uses it. Every property is overwritten before
        /// any is written to the connector.
        /// </summary>
        internal virtual void Save(GearData gearData, DialogData dialogData, ToothType type)
        {
            var symbolDrawing = gearData.GostSymbolDrawing;

            HalfDa = symbolDrawing.HalfDa.GetValue(type);
            HalfDf = symbolDrawing.HalfDf.GetValue(type);
            Depth = symbolDrawing.Depth.GetValue(type);
            ChamferOffset1 = symbolDrawing.ChamferOffset1.GetValue(type);
            ChamferOffset2 = symbolDrawing.ChamferOffset2.GetValue(type);
            ChamferOffsetRight1 = symbolDrawing.ChamferOffsetRight1.GetValue(type);
            ChamferOffsetRight2 = symbolDrawing.ChamferOffsetRight2.GetValue(type);

            _connectorParameters.SetRealValue(Constants.HalfDa, HalfDa);
            _connectorParameters.SetRealValue(Constants.HalfDf, HalfDf);
            _connectorParameters.SetRealValue(Constants.ChamferDepthLineName, Depth);
            _connectorParameters.SetRealValue(Constants.ChamferOffset1Name, ChamferOffset1);
            _connectorParameters.SetRealValue(Constants.ChamferOffset2Name, ChamferOffset2);
            _connectorParameters.SetRealValue(Constants.ChamferOffsetRight1Name, ChamferOffsetRight1);
            _connectorParameters.SetRealValue(Constants.ChamferOffsetRight2Name, ChamferOffsetRight2);
        }
    }

    internal class SymbolDrawingInternalGearParameters : SymbolDrawingParameters
    {
        public double CenterDistance { get; set; }
        public double HalfDaPinion { get; set; }

        /// <summary>
        /// The base constructor has already read the common values; only the two extra names are
        /// read here, each defaulting to 0.
        /// </summary>
        public SymbolDrawingInternalGearParameters(ConnectorParameters connectorParameters) : base(connectorParameters)
        {
            CenterDistance = GetValue(connectorParameters, Constants.CenterDistanceVarName);
            HalfDaPinion = GetValue(connectorParameters, Constants.HalfDaPinionVarName);
        }

        /// <summary>
        /// Calls the base first so the common values are saved too. CenterDistance comes from the
        /// dialog, and HalfDaPinion is always the pinion value, whatever tooth type is passed.
        /// </summary>
        internal override void Save(GearData gearData, DialogData dialogData, ToothType type)
        {
            base.Save(gearData, dialogData, type);
            CenterDistance = dialogData.CenterDistance;
            HalfDaPinion = gearData.GostSymbolDrawing.HalfDa.Pinion;

            _connectorParameters.SetRealValue(Constants.CenterDistanceVarName, CenterDistance);
            _connectorParameters.SetRealValue(Constants.HalfDaPinionVarName, HalfDaPinion);
        }
    }
}
