/*
 * Lets the user pick a gear pair and report options, then builds and exports the report. Run lists
 * cylindrical pairs without mechanisms, plus bevel and worm pairs, sorted by display name.
 * GenerateReport picks an exporter by file type and a generator by the operation's type, gets a
 * target path, and runs build and export through a background handler. Temporary export files are
 * remembered and deleted when the object is finalized.
 */
using FastReport;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelroLia.Gears.Plugin.Interface;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
	internal class ReportFileGenerator
	{
		private readonly List<string> _tempReportFilePaths = new List<string>();
		private readonly Document _document;
		private readonly BackgroundOperationHandler _backgroundHandler;

		public ReportFileGenerator(Document document)
		{
			_document = document;
			_backgroundHandler = new BackgroundOperationHandler();
		}

		/// <summary>
		/// Any deletion error is ignored so the finalizer does not throw; such files stay in the
		/// temp folder.
		/// </summary>
		~ReportFileGenerator()
		{
			foreach (string path in _tempReportFilePaths)
			{
				try
				{
					File.Delete(path);
				}
				catch (Exception)
				{
				}
			}
		}

		public void Run(SelroLia.Plugin plugin)
		{
			ReportWindow window = new ReportWindow();
			GearOperations gearOperations = new GearOperations(plugin, _document);
			IEnumerable<ExternalOperation> operations = gearOperations.GetGearPairsExceptMechanisms()
				.Concat(gearOperations.GetBevelGears())
				.Concat(gearOperations.GetWormGears());
			IEnumerable<string> names = operations.Select(op => op.DisplayName).OrderBy(name => name);
			ReportWindowVM vm = new ReportWindowVM(names);
			window.VM = vm;
			if (window.ShowDialog().GetValueOrDefault())
			{
				// The choice is matched back by display name, so with duplicate names the first
				// matching operation is used.
				ExternalOperation operation = operations.Where(g => g.DisplayName == vm.SelectedItem).First();
				GenerateReport(operation.ConstObject, vm.FileType, vm.ReportChapters);
			}
		}

		public void GenerateReport(ProxyOperation proxyOperation, ReportFileType type, ReportChapters chapters)
		{
			IReportExporter exporter = GetFileExporter(type);
			IReportGenerator generator = NewReportGenerator(proxyOperation);
			// Unsupported operation types end here, before any exporter info or save dialog is
			// requested.
			if (generator == null)
			{
				return;
			}
			if (TryGetExportPath(exporter, out string path))
			{
				_backgroundHandler.Start<object>(() =>
				{
					Report report = generator.MakeReport(chapters);
					exporter.Export(report, path);
					return null;
				}, _ => { }, true);
			}
		}

		private IReportGenerator NewReportGenerator(ProxyOperation proxy)
		{
			if (proxy is GearPair gearPair)
			{
				return new GearPairReportGenerator(_document, gearPair);
			}
			if (proxy is BevelGearPair bevelGearPair)
			{
				return new BevelGearPairReportGenerator(bevelGearPair);
			}
			if (proxy is Worm.WormGearPair wormGearPair)
			{
				return new WormGearPairReportGenerator(wormGearPair);
			}
			return null;

		}
		private bool TryGetExportPath(IReportExporter exporter, out string path)
		{
			ReportExportInfo info = new ReportExportInfo();
			exporter.GetInfo(info);
			// Exporters asking for a temporary path get a new GUID file name in the system temp
			// folder, with no dialog; for example <temp>/<guid>.pdf when the extension is .pdf.
			if (info.UseTempPath)
			{
				string folder = Path.GetTempPath();
				Guid guid = Guid.NewGuid();
				path = Path.ChangeExtension(Path.Combine(folder, guid.ToString()), info.Extension);
				_tempReportFilePaths.Add(path);
				return true;
			}

			string directory = _document.FilePath;
			string filename = PrepareFilename(directory, Resources.IDS_Report_SaveDialog_FileName, info.Extension);
			var saveDialog = new SaveFileDialog
			{
				FileName = filename,
				DefaultExt = info.Extension,
				InitialDirectory = _document.FilePath,
				Filter = Resources.IDS_Report_SaveDialog_Description + $"({info.Extension})|*{info.Extension}"
			};

			var result = saveDialog.ShowDialog().GetValueOrDefault();
			// A cancelled dialog yields an empty path and false, so GenerateReport skips the
			// export.
			path = result ? saveDialog.FileName : "";
			return result;
		}

		/// <summary>
		/// Returns a base name, not a path. If B plus the extension exists, it tries B_1, B_2 and
		/// so on up to B_9999 and returns the first free one. If B is free, or every suffix is
		/// taken, it returns B unchanged.
		/// </summary>
		private string PrepareFilename(string directory, string baseName, string extension)
		{
			var fullPath = Path.ChangeExtension(Path.Combine(directory, baseName), extension);
			if (File.Exists(fullPath))
			{
				for (int i = 1; i < 10000; i++)
				{
					var newBase = string.Format("{0}_{1}", baseName, i);
					fullPath = Path.ChangeExtension(Path.Combine(directory, newBase), extension);
					if (!File.Exists(fullPath))
					{
						return newBase;
					}
				}
			}

			return baseName;
		}

		private static IReportExporter GetFileExporter(ReportFileType type)
		{
			switch (type)
			{
				case ReportFileType.Html:
					return new HtmlExporter();
				default:
					return new PdfExporter();
			}
		}
	}
}
