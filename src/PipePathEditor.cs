/*
 * Edits the segments and points of a PipePath3D. EditPath is the full rewrite: it resizes the path
 * to the requested segment types, then edits each segment in order, all between BeginEdit and
 * EndEdit. Segment edits trim surplus points from the end, append missing ones with AddEndPoint,
 * then overwrite positions. They also set per-point rounding for polylines and degree for splines.
 * The other public methods change one aspect, such as segment count, blend radius or spline
 * degree, and do not call BeginEdit or EndEdit themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;
using static SelroLia.Model.Model3D.PipePath3D;
using static SelroLia.Model.Model3D.PipePath3D.BaseSegment;

namespace SelroLia.Gears.Plugin
{
	internal class PipePathEditor
	{
		/// <summary>
		/// May be null. Only IsValidSegmentIndex, GetNumSegments and EditPath test for that; other
		/// members dereference it directly.
		/// </summary>
		private readonly PipePath3D _path;

		internal PipePathEditor( PipePath3D path )
		{
			_path = path;
		}

		/// <summary>
		/// Установить степень цилиндра для Сплайновой кривой.
		/// </summary>
		/// <param name="segmentIndex">Индекс сегмента.</param>
		/// <param name="degree">Степень цилиндра.</param>
		/// <returns>True - получилось изменить, False - не получилось изменить.</returns>
		internal bool SetSegmentDegree( int segmentIndex, int degree )
		{
			if( !IsValidSegmentIndex( segmentIndex ) )
				return false;

			BaseSegment segment = _path.GetSegment( segmentIndex );
			if( segment == null )
				return false;

			switch( segment )
			{
				case SegmentSplineToPoint segSplinePoint:
					segSplinePoint.Degree = new Parameter( degree );
					return true;

				case SegmentSplineToPolyline segSplinePolyline:
					segSplinePolyline.Degree = new Parameter( degree );
					return true;

				default:
					// Segment types without a degree are left as they are and still report true.
					return true;
			}
		}

		private bool IsValidSegmentIndex( int segmentIndex )
		{
			if( _path is null )
				return false;

			// Accepts indices from 0 up to and including CountSegments; the caller then checks the
			// fetched segment for null.
			if( segmentIndex < 0 || segmentIndex > _path.CountSegments )
				return false;

			return true;
		}

		/// <summary>
		/// A point is valid only when X, Y and Z each pass Utils.IsValid.
		/// </summary>
		private bool IsValidPoint( Point3D point3D )
		{
			return Utils.IsValid( point3D.X )
				&& Utils.IsValid( point3D.Y )
				&& Utils.IsValid( point3D.Z );
		}

		internal bool EditSegment( int segmentIndex, List<Point3D> points, int? degree = null )
		{
			int pathSegmentsNumber = _path.CountSegments;
			if( segmentIndex < 0 || segmentIndex > pathSegmentsNumber )
				return false;

			BaseSegment segment = _path.GetSegment( segmentIndex );
			if( segment == null )
				return false;

			// Remove points exceeding expected count.
			for( int pointIndex = segment.CountPoints - 1; pointIndex >= points.Count; pointIndex-- )
			{
				// Runs from the last index down so removals do not shift the points still to be
				// removed: 5 points and a list of 3 remove indices 4 then 3. Trimming happens
				// before the type switch and count checks, so a false result can leave the segment
				// already changed.
				segment.RemovePoint( pointIndex );
			}

			switch( segment )
			{
				case SegmentPolyline segPolyline:
					// Add missing points.
					for( int pointIndex = segment.CountPoints; pointIndex < points.Count; pointIndex++ )
					{
						segPolyline.AddEndPoint();
					}

					// Return false if number of points does not equal expected count.
					if( segPolyline.CountPoints != points.Count )
						return false;

					for( int pointIndex = 0; pointIndex < points.Count; pointIndex++ )
					{
						var currPoint = segPolyline.GetPoint( pointIndex );
						// In this overload every polyline point loses its radius override before
						// its position is set.
						if( currPoint.RadiusOverride )
						{
							currPoint.RadiusOverride = false;
						}

						currPoint.Position = points[pointIndex];
					}

					break;

				case SegmentSplineToPoint segSplinePoint:
					// Add missing points.
					for( int pointIndex = segment.CountPoints; pointIndex < points.Count; pointIndex++ )
					{
						segSplinePoint.AddEndPoint();
					}

					// Return false if number of points does not equal expected count.
					if( segSplinePoint.CountPoints != points.Count )
						return false;

					for( int pointIndex = 0; pointIndex < points.Count; pointIndex++ )
					{
						var currPoint = segSplinePoint.GetPoint( pointIndex );
						currPoint.Position = points[pointIndex];
					}

					// Degree applies only to spline segments; polyline segments ignore it.
					if( degree.HasValue )
					{
						segSplinePoint.Degree = new Parameter( degree.Value );
					}

					break;

				case SegmentSplineToPolyline segSplinePolyline:
					// Add missing points.
					for( int pointIndex = segment.CountPoints; pointIndex < points.Count; pointIndex++ )
					{
						segSplinePolyline.AddEndPoint();
					}

					// Return false if number of points does not equal expected count.
					if( segSplinePolyline.CountPoints != points.Count )
						return false;

					for( int pointIndex = 0; pointIndex < points.Count; pointIndex++ )
					{
						var currPoint = segSplinePolyline.GetPoint( pointIndex );
						currPoint.Position = points[pointIndex];
					}

					if( degree.HasValue )
					{
						segSplinePolyline.Degree = new Parameter( degree.Value );
					}

					break;

				default:
					// Segment types other than the three handled here return false.
					return false;
			}

			return true;
		}

		public void BeginEdit()
		{
			_path.BeginEdit();
		}

		public void EndEdit()
		{
			_path.EndEdit();
		}

		/// <summary>
		/// Выяснить число сегментов ломаной.
		/// </summary>
		/// <returns>Количество сегментов, либо -1, если нет указателя на трубу.</returns>
		public int GetNumSegments()
		{
			if( _path is null )
				return -1;

			return _path.CountSegments;
		}

		/// <summary>
		/// Удалить все сегменты в ломаной без исключений.
		/// </summary>
		public void DeleteAllSegments()
		{
			// Removes from the end so each remaining index stays valid.
			for( int i = _path.CountSegments - 1; i >= 0; i-- )
			{
				_path.RemoveSegment( i );
			}
		}

		/// <summary>
		/// Изменить количество сегментов в ломаной.
		/// </summary>
		public void Resize( int newSegmentCount, SegmentPipePathType newSegmentType )
		{
			// Appends segments of the given type until newSegmentCount is reached; existing
			// segments keep their type and points. A type outside the five cases adds nothing, so
			// the count can stay short.
			for( int i = _path.CountSegments; i < newSegmentCount; i++ )
			{
				switch( newSegmentType )
				{
					case SegmentPipePathType.SplineToPoint:
						_path.AddBackSegment<SegmentSplineToPoint>( newSegmentType );
						break;
					case SegmentPipePathType.SplineToPolyline:
						_path.AddBackSegment<SegmentSplineToPolyline>( newSegmentType );
						break;
					case SegmentPipePathType.Polyline:
						_path.AddBackSegment<SegmentPolyline>( newSegmentType );
						break;
					case SegmentPipePathType.OnSurface:
						_path.AddBackSegment<SegmentOnSurface>( newSegmentType );
						break;
					case SegmentPipePathType.OnPath:
						_path.AddBackSegment<SegmentOnPath>( newSegmentType );
						break;

				}
			}
			// Удалим лишнее.
			for( int i = _path.CountSegments - 1; i >= newSegmentCount; i-- )
			{
				// Only runs when the path was longer: 4 segments resized to 2 removes indices 3
				// and 2.
				_path.RemoveSegment( i );
			}
		}

		public void AddSegments( params SegmentPipePathType[] segmentTypes )
		{
			// Segments are appended in argument order; unlisted types are skipped silently.
			foreach( SegmentPipePathType type in segmentTypes )
			{
				switch( type )
				{
					case SegmentPipePathType.SplineToPoint:
						_path.AddBackSegment<SegmentSplineToPoint>( type );
						break;
					case SegmentPipePathType.SplineToPolyline:
						_path.AddBackSegment<SegmentSplineToPolyline>( type );
						break;
					case SegmentPipePathType.Polyline:
						_path.AddBackSegment<SegmentPolyline>( type );
						break;
					case SegmentPipePathType.OnSurface:
						_path.AddBackSegment<SegmentOnSurface>( type );
						break;
					case SegmentPipePathType.OnPath:
						_path.AddBackSegment<SegmentOnPath>( type );
						break;
				}
			}
		}

		/// <summary>
		/// Задать полиномам в ломаной радиус скругления.
		/// </summary>
		/// <param name="segmentIndex">Индекс сегмента.</param>
		/// <param name="radius">Радиус.</param>
		/// <returns>False - не удалось задать радиус, возможно, необходимо проверять результат.</returns>
		public bool SetPolylineBlendRadius( int segmentIndex, double radius )
		{
			int numSegments = _path.CountSegments;
			if( segmentIndex < 0 || segmentIndex > numSegments )
				return false;

			BaseSegment segment = _path.GetSegment( segmentIndex );
			if( segment == null )
				return false;

			// Sets the segment-wide radius only; per-point overrides set by EditSegment are not
			// touched.
			if( segment is SegmentPolyline polySegment )
			{
				polySegment.Radius = new Parameter( radius );
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Изменить число точек и/или их координат.
		/// </summary>
		/// <param name="segmentIndex">Индекс сегмента.</param>
		/// <param name="points">Список точек.</param>
		/// <returns><value>True</value>, если получилось внести изменения и они применены.</returns>
		public bool EditSegment( int segmentIndex, List<PipePathPoint> points )
		{
			// Only Points is set on the wrapper before delegating to the overload below.
			return EditSegment( segmentIndex, new PipePathSegment { Points = points } );
		}

		public bool EditSegment( int segmentIndex, PipePathSegment pipePathSegment )
		{
			int numSegments = _path.CountSegments;
			if( segmentIndex < 0 || segmentIndex > numSegments )
				return false;

			BaseSegment segment = _path.GetSegment( segmentIndex );
			if( segment == null )
				return false;

			List<PipePathPoint> points = pipePathSegment.Points;

			// Remove points exceeding expected count.
			for( int pointIndex = segment.CountPoints - 1; pointIndex >= points.Count; pointIndex-- )
			{
				segment.RemovePoint( pointIndex );
			}

			switch( segment )
			{
				case SegmentPolyline segPolyline:
					// Add missing points.
					for( int pointIndex = segment.CountPoints; pointIndex < points.Count; pointIndex++ )
					{
						segPolyline.AddEndPoint();
					}

					// Return false if number of points does not equal expected count.
					if( segPolyline.CountPoints != points.Count )
						return false;

					for( int pointIndex = 0; pointIndex < points.Count; pointIndex++ )
					{
						var currPoint = segPolyline.GetPoint( pointIndex );
						var newPoint = points[pointIndex];
						// Coordinates are written one axis at a time through SetPosition, unlike
						// the Point3D overload, which assigns Position whole.
						currPoint.SetPosition( Coordinate.X, newPoint.X );
						currPoint.SetPosition( Coordinate.Y, newPoint.Y );
						currPoint.SetPosition( Coordinate.Z, newPoint.Z );

						// A rounding clearly above zero turns on the override with that radius,
						// e.g. 2.5 gives radius 2.5. Zero, values within DoublesAreEqual tolerance
						// of zero, and negatives reset the radius to 0 and clear the override.
						if( !Utils.DoublesAreEqual( 0, newPoint.Rounding ) && newPoint.Rounding > 0 )
						{
							currPoint.RadiusOverride = true;
							currPoint.Radius = new Parameter( newPoint.Rounding );
						}
						else
						{
							currPoint.Radius = new Parameter( 0 );
							currPoint.RadiusOverride = false;
						}
					}

					break;

				case SegmentSplineToPoint segSplinePoint:
					// Add missing points.
					for( int pointIndex = segment.CountPoints; pointIndex < points.Count; pointIndex++ )
					{
						segSplinePoint.AddEndPoint();
					}

					// Return false if number of points does not equal expected count.
					if( segSplinePoint.CountPoints != points.Count )
						return false;

					for( int pointIndex = 0; pointIndex < points.Count; pointIndex++ )
					{
						var currPoint = segSplinePoint.GetPoint( pointIndex );
						currPoint.SetPosition( Coordinate.X, points[pointIndex].X );
						currPoint.SetPosition( Coordinate.Y, points[pointIndex].Y );
						currPoint.SetPosition( Coordinate.Z, points[pointIndex].Z );
					}

					// Degree is only applied when the segment carries one.
					if( pipePathSegment.Degree.HasValue )
					{
						segSplinePoint.Degree = new Parameter( pipePathSegment.Degree.Value );
					}

					break;

				case SegmentSplineToPolyline segSplinePolyline:
					// Add missing points.
					for( int pointIndex = segment.CountPoints; pointIndex < points.Count; pointIndex++ )
					{
						segSplinePolyline.AddEndPoint();
					}

					// Return false if number of points does not equal expected count.
					if( segSplinePolyline.CountPoints != points.Count )
						return false;

					for( int pointIndex = 0; pointIndex < points.Count; pointIndex++ )
					{
						var currPoint = segSplinePolyline.GetPoint( pointIndex );
						currPoint.SetPosition( Coordinate.X, points[pointIndex].X );
						currPoint.SetPosition( Coordinate.Y, points[pointIndex].Y );
						currPoint.SetPosition( Coordinate.Z, points[pointIndex].Z );
					}

					if( pipePathSegment.Degree.HasValue )
					{
						segSplinePolyline.Degree = new Parameter( pipePathSegment.Degree.Value );
					}

					break;

				default:
					return false;
			}

			return true;
		}

		internal bool EditPath( IEnumerable<PipePathSegment> segments )
		{
			// Materialised once so Count and indexing below do not re-enumerate the input.
			var pipeSegments = segments.ToList();
			// A null path or an empty list returns false before BeginEdit is called.
			if( _path is null || pipeSegments.Count == 0 ) return false;

			bool res = true;
			BeginEdit();

			try
			{
				// Early returns inside try still reach EndEdit through finally, as does an
				// exception thrown by Resize.
				if( !Resize( pipeSegments ) ) return false;

				if( GetNumSegments() != pipeSegments.Count ) return false;

				// Stops at the first segment that fails; earlier segments stay edited and false is
				// returned.
				for( int i = 0; i < GetNumSegments() && res; i++ )
				{
					res = EditSegment( i, pipeSegments[i] );
				}
			}
			finally
			{
				EndEdit();
			}

			return res;
		}

		private bool Resize( List<PipePathSegment> segments )
		{
			int length = _path.CountSegments;
			int segLength = segments.Count;
			if( segLength == 0 ) return false;

			// Ends as the lowest index where the existing and requested types differ, or as the
			// shorter length if every overlapping type matches. Example: path [Polyline,
			// SplineToPoint, Polyline] and request [Polyline, Polyline, Polyline, SplineToPoint]
			// start at 3 and become 1 at i = 1, so segment 0 is kept with its points.
			int lastIncompatibableIndex = Math.Min( length, segLength );

			for( int i = lastIncompatibableIndex - 1; i >= 0; i-- )
			{
				var segType1 = _path.GetSegment( i ).Type;
				var segType2 = segments[i].PipePath;

				if( segType1 != segType2 )
				{
					lastIncompatibableIndex = i;
				}
			}

			// Удаляем несовместимые сегменты
			for( int i = length - 1; i >= lastIncompatibableIndex; i-- )
			{
				// Removes everything from that index to the end, from the back; in the example,
				// indices 2 and 1 are removed.
				_path.RemoveSegment( i );
			}

			// Добавляем сегменты
			for( int i = lastIncompatibableIndex; i < segLength; i++ )
			{
				// Only these three types can be appended. OnSurface or OnPath throw
				// ArgumentOutOfRangeException after the incompatible segments have already been
				// removed.
				switch( segments[i].PipePath )
				{
					case SegmentPipePathType.Polyline:
						_path.AddBackSegment<SegmentPolyline>( SegmentPipePathType.Polyline );
						break;
					case SegmentPipePathType.SplineToPolyline:
						_path.AddBackSegment<SegmentSplineToPolyline>( SegmentPipePathType.SplineToPolyline );
						break;
					case SegmentPipePathType.SplineToPoint:
						_path.AddBackSegment<SegmentSplineToPoint>( SegmentPipePathType.SplineToPoint );
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			return true;
		}
	}
}
