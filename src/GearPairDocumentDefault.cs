/*
 * Keeps per-document defaults for new gear pairs as model attributes. One text attribute holds a
 * user gear pair serialized to Base64, and one integer attribute records whether user or standard
 * parameters are selected. Load returns the saved user pair only when that attribute exists and
 * the user type is selected; otherwise it returns a new pair filled from the global settings.
 */
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    class GearPairDocumentDefault
    {
        private static readonly string DefaultGearPairAttributeName = "TFGearPlugin_DefaultGearPairProperties";
        private static readonly string ParametersTypeAttributeName = "TFGearPlugin_GearPairParametersType";
        private readonly ModelAttributes attributes;

        public GearPairDocumentDefault(Document document)
        {
            attributes = document.GetAttributes();
        }

        public GearPair Load()
        {
            ParametersType selectedType = GetSelectedParametersType();
            // Choosing the user type with no saved pair falls back to settings, and so does saving
            // a pair while standard is selected.
            if (HasUserParameters())
            {
                if (selectedType == ParametersType.User)
                {
                    string base64String = attributes.GetTextAttribute(DefaultGearPairAttributeName);
                    GearPair gearPair = new GearPair();
                    gearPair.FromBase64String(base64String);
                    return gearPair;
                }
            }
            // set new parameters
            GearPair newPair = new GearPair();
            newPair.Parameters.SetFromSettings(Settings.Instance);
            return newPair;
        }

        public void ChooseStandardParameters()
        {
            attributes.SetIntAttribute(ParametersTypeAttributeName, (int)ParametersType.Standard);
        }

        internal bool HasUserParameters()
        {
            return attributes.HaveAttribute(DefaultGearPairAttributeName);
        }

        /// <summary>
        /// Gets type of parameters to apply in document.
        /// </summary>
        public ParametersType GetSelectedParametersType()
        {
            // Standard applies when the type attribute has never been written.
            ParametersType selectedType = ParametersType.Standard;
            if (attributes.HaveAttribute(ParametersTypeAttributeName))
            {
                // Load treats any stored value other than User the same as Standard.
                selectedType = (ParametersType)attributes.GetIntAttribute(ParametersTypeAttributeName);
            }
            return selectedType;
        }

        public void ChooseUserParameters()
        {
            attributes.SetIntAttribute(ParametersTypeAttributeName, (int)ParametersType.User);
        }

        /// <summary>
        /// Saves current user parameters.
        /// </summary>
        public void SaveUserParameters(GearPair gearPair)
        {
            string base64String = gearPair.ToBase64String();
            attributes.SetTextAttribute(DefaultGearPairAttributeName, base64String);
        }

        /// <summary>
        /// Deletes user default values (e.g. switch to standard parameters)
        /// </summary>
        internal void DeleteUserDefaults()
        {
            // Only the saved pair is removed; the selected-type attribute stays, and Load then
            // uses settings even while User is still selected.
            attributes.DeleteAttribute(DefaultGearPairAttributeName);
        }
    }
}
