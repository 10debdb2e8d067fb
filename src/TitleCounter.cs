/*
 * Produces outline numbers such as "2.1) text". A new title resets both lower counters, and a new
 * subtitle resets the sub-subtitle counter.
 */
namespace SelroLia.Gears.Plugin
{
	internal class TitleCounter
	{
		private int _titles;
		private int _subtitles;
		private int _subsubtitles;

		internal string FormatTitle(string text)
		{
			_subtitles = 0;
			_subsubtitles = 0;
			return $"{++_titles}) {text}";
		}

		internal string FormatSubTitle(string text)
		{
			_subsubtitles = 0;
			return $"{_titles}.{++_subtitles}) {text}";
		}

		internal string FormatSubSubTitle(string text) =>
			$"{_titles}.{_subtitles}.{++_subsubtitles}) {text}";
	}
}
