/*
 * Rebuilds this plugin's 3D gearing operations in a document in three paths. Plain gear pairs are
 * checked for changes and rebuilt in batch under one change block. Single-row planetary mechanisms
 * are rebuilt through callbacks. Three-pinion chains are rebuilt only after every planetary
 * rebuild has reported back. Operations owned by a planetary gear or a chain are left out of the
 * plain pass so their parent mechanism handles them. Gear pairs go through RefreshFragment and
 * then RefreshOperations, which calls GetGearData, ChangeGear/ChangePinion and EditDocument in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelroLia;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
	class GearingsRefresher
	{
		private readonly SelroLia.Plugin _owner;
		private readonly Document _document;

		public GearingsRefresher( SelroLia.Plugin OwnerPlugin, Document document )
		{
			_owner = OwnerPlugin;
			_document = document;
		}


		public void RefreshAll()
		{
			// This query is lazy and is re-evaluated by each Where, Except and Count below.
			var ThisPluginOperations = from op in _document.GetOperations().OfType<ExternalOperation>()
									   where op.GroupType == ModelObjectGroupTypes.Operation3D && op.PluginGuid == _owner.ID
									   select op;

			var singleRowOperation = ThisPluginOperations.Where( op => op.TypeID == 2 );
			var chainOperations = ThisPluginOperations.Where( op => op.TypeID == 3 );

			// Collects the child operations of each planetary gear so that the plain pass below
			// skips them.
			var singleRowPlanetaryOperations = ( from op in singleRowOperation
											   where op.ConstObject is SingleRowPlanetaryGear
											   select op.ConstObject as SingleRowPlanetaryGear into singleRow
											   from op in singleRow.GetChildOperations()
											   select op ).ToList();

			var listOfthreePinionChains = ( from op in chainOperations
								   where op.ConstObject is ThreePinionChain
								   select op.ConstObject as ThreePinionChain into singleRow
								   from op in singleRow.GetChildOperations()
								   select op ).ToList();

			// Except also drops duplicates. What remains are stand-alone operations, which Refresh
			// checks for gear pairs.
			Refresh( ThisPluginOperations.Except( singleRowPlanetaryOperations )
										 .Except( singleRowOperation )
										 .Except( chainOperations )
										 .Except( listOfthreePinionChains ) );

			// Цепи обновляются один раз: сразу, если планетарных механизмов нет, иначе после последнего из них.
			int pendingSingleRows = singleRowOperation.Count();
			// With no planetary operations, no callback would ever fire, so chains must be rebuilt
			// here directly.
			if ( pendingSingleRows == 0 )
			{
				this.RefreshChains( chainOperations );
			}

			this.RefreshSingleRowOperations( singleRowOperation, () =>
			{
				// Each planetary callback decrements the counter once, and chains are rebuilt when
				// it hits zero. With two planetary gears the counter goes 2 to 1 to 0, so chains
				// rebuild exactly once. This relies on every RebuildMechanism invoking exactly one
				// of its callbacks.
				if ( System.Threading.Interlocked.Decrement( ref pendingSingleRows ) == 0 )
				{
					this.RefreshChains( chainOperations );
				}
			} );
		}

		private void RefreshChains( IEnumerable<ExternalOperation> chainOperations )
		{
			foreach ( var op in chainOperations )
			{
				var threePinionChain = op.ConstObject as ThreePinionChain;
				var construction = new ThreePinionChainConstruction( _document, _owner, op );

				// No success callback is passed; a failure only shows a warning.
				construction.RebuildMechanism( threePinionChain, null,
					() =>
					{
						AlertUtils.ShowWarning( Plugin.Properties.Resources.IDS_MechanismCreationError );
					} );
			}
		}

		private void RefreshSingleRowOperations( IEnumerable<ExternalOperation> singleRowOperations, Action followup )
		{
			foreach ( var op in singleRowOperations )
			{
				var singleRow = op.ConstObject as SingleRowPlanetaryGear;
				var construction = new SingleRowPlanetaryConstruction( _document, _owner, op );

				// The error path also calls followup, so a failed planetary rebuild still counts
				// toward releasing the chain rebuild.
				construction.RebuildMechanism( singleRow,
				() =>
				{
					followup();
				}, () =>
				{
					AlertUtils.ShowWarning( Plugin.Properties.Resources.IDS_MechanismCreationError );
					followup();
				} );
			}
		}

		public void Refresh( IEnumerable<Operation> operations )
		{
			List<GearingConstruction> constructions = ( from externalOperation in operations.OfType<ExternalOperation>()
														where externalOperation.GroupType == ModelObjectGroupTypes.Operation3D && externalOperation.PluginGuid == _owner.ID
														select externalOperation )
														.Select( externalOperation =>
														{
															GearPair gearPair = externalOperation.ConstObject as GearPair;
															if ( gearPair != null )
															{
																// The copy takes the values and references of the
																// original before the original's references are
																// revoked. The copy is what gets rebuilt.
																GearPair copy = new GearPair();
																copy.Assign( gearPair );
																copy.ApplyReferences( gearPair );
																// This runs for every gear pair, including ones that
																// end up needing no refresh.
																gearPair.RevokeReferences();

																bool refreshRequired = gearPair.ShouldRegenerate();
																if ( !refreshRequired )
																{
																	refreshRequired = gearPair.Parameters.CheckVariablesChanged( false );
																	// The |= runs both checks even when the first one
																	// already reports a change.
																	refreshRequired |= gearPair.CheckCenterDistanceChanged( false );
																}

																if ( refreshRequired )
																{
																	return RefreshFragment( externalOperation, copy );
																}
															}

															return null;
														} )
														.Where( construction => construction != null )
														.ToList();

			this.RefreshOperations( constructions );
		}

		public void RefreshOperations( IEnumerable<GearingConstruction> constructions )
		{
			if ( constructions.Any() )
			{
				// For example, 4 constructions give 12 steps. Constructions with null gear data
				// are skipped, so fewer steps may actually be taken.
				int progressMax = constructions.Count() * 3; //Проход GearData три раза: шестерня, зубчатое колесо и само сопряжение.
				using ( MainProgress progress = new MainProgress( 1, ( uint )progressMax ) )
				{
					var constructionGearDataPairs = new List<KeyValuePair<GearingConstruction, GearData>>();
					foreach ( var construction in constructions )
					{
						// Gear data is fetched once per construction and reused across both loops
						// below.
						GearData gearData = construction.GetGearData();
						if ( gearData != null )
						{
							constructionGearDataPairs.Add( new KeyValuePair<GearingConstruction, GearData>( construction, gearData ) );
						}
					}

					// Both wheels of every pair are rebuilt before the document is opened for
					// changes; these calls fall outside the change block.
					foreach ( KeyValuePair<GearingConstruction, GearData> constructionGearDataPair in constructionGearDataPairs )
					{
						progress.Step( Plugin.Properties.Resources.IDS_PinionBuildMessage );
						constructionGearDataPair.Key.ChangeGear( constructionGearDataPair.Value );
						progress.Step( Plugin.Properties.Resources.IDS_GearBuildMessage );
						constructionGearDataPair.Key.ChangePinion( constructionGearDataPair.Value );
					}

					// All EditDocument calls fall between this BeginChanges and EndChanges, so
					// they are recorded as one change.
					_document.BeginChanges( Plugin.Properties.Resources.IDS_RefreshCommandAction );
					foreach ( var constructionGearDataPair in constructionGearDataPairs )
					{
						progress.Step( Plugin.Properties.Resources.IDS_GearingBuildMessage );
						constructionGearDataPair.Key.EditDocument( constructionGearDataPair.Value );
					}

					_document.EndChanges();
				}
			}
		}

		private GearingConstruction RefreshFragment( ExternalOperation externalOperation, GearPair GearPair )
		{
			// Passing true here, on the copy, contrasts with the false used on the original when
			// deciding whether to refresh. The regeneration flags are then cleared before the
			// construction is built.
			GearPair.Parameters.CheckVariablesChanged( true );
			GearPair.CheckCenterDistanceChanged( true );
			GearPair.ClearRegenerationFlags();

			return GearingConstruction.FromExistingOperation( _document, GearPair, _owner, externalOperation );
		}

	}
}
