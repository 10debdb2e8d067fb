/*
 * Mirrors a gear calculation's result message and intersection state into the document's
 * diagnostics list. It keeps the ids of the entries it added, so each update first removes exactly
 * its own earlier entries and leaves other entries alone.
 */
using System.Collections.Generic;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    internal class DiagnosticsHandler
    {
        private readonly Document _document;
        private readonly List<DiagnosticsMessageId> _messages;

        public DiagnosticsHandler(Document document)
        {
            _document = document;
            _messages = new List<DiagnosticsMessageId>();
        }

        internal void UpdateMessages(GearData data)
        {
            ResultMessage msgs = data.ResultMessage;
            ClearMessages();
            // A warning that locks calculation is reported as an error and a plain warning as a
            // warning; a message that is not a warning adds nothing.
            if (msgs.isWarning && msgs.LockCalculation)
            {
                _messages.Add(_document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, msgs.Message)));
            }
            else if (msgs.isWarning)
            {
                _messages.Add(_document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Warning, msgs.Message)));
            }
            // Intersections add a separate error entry, so one update can add up to two entries.
            if (data.GearingIntersections.Count > 0)
                _messages.Add(_document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, Properties.Resources.IDS_Intersections)));
        }
        internal void ClearMessages()
        {
            foreach (var message in _messages)
            {
                _document.Diagnostics.Remove(message);
            }
            _messages.Clear();
        }
    }
}
