/*
 * Computes the corner points of a right-angle connector between two node rectangles and appends
 * them to a PointCollection. The entry method picks one of four routing handlers from the pair of
 * sides the path leaves the source by and enters the target by: the same side, opposite sides, or
 * one of two perpendicular pairings. Each handler is written for a path leaving the source's left
 * edge. isInverse mirrors a handler to the right edge by reading Right where it read X. isRotated
 * reuses it for top and bottom edges: it works on bounds with X and Y swapped and swaps each
 * emitted point back. Inside a handler the placement tests run in order, the first match adds one
 * to three points, and every later branch implies the earlier tests were false.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Stateless: every method is static and only appends to the PointCollection it is given, so
    /// points the caller already added stay in front of the new ones.
    /// </summary>
    internal static class RightAngleConnectionHelper
    {
        /// <summary>
        /// Only one coordinate of each neighbouring point is passed on. A Left or Right start
        /// passes pointNextToStart.Y and a Top or Bottom start its X. An end on a Left or Right
        /// side passes pointNextToEnd.Y and one on Top or Bottom its X. For perpendicular pairs the
        /// end value therefore lies on the same axis as the edge coordinates the handler compares
        /// it with. A side value other than the four handled cases adds no points.
        /// </summary>
        internal static void AddRightAngleConnectionPoints(PointCollection points, EdgeType startNodeClosestSide, EdgeType endNodeClosestSide, Point pointNextToStart, Point pointNextToEnd, Rect sourceNodeBounds, Rect targetNodeBounds)
        {
            // isInverse is false for Left and Top starts and true for Right and Bottom starts;
            // isRotated is true only for Top and Bottom starts.
            switch (startNodeClosestSide)
            {
                // Left start is the base frame the handlers' own branch comments describe: no
                // transposition and no mirroring.
                case EdgeType.Left:
                    {
                        switch (endNodeClosestSide)
                        {
                            case EdgeType.Left:
                                {
                                    HandleSameSideCase(points, sourceNodeBounds, targetNodeBounds, pointNextToStart.Y, pointNextToEnd.Y, false, false);
                                    break;
                                }
                            case EdgeType.Right:
                                {
                                    // Leaving the source's left edge and entering the target's
                                    // right edge means reaching the target's far side, which the
                                    // opposite-side handler routes.
                                    HandleOpositeSideCase(points, sourceNodeBounds, targetNodeBounds, pointNextToStart.Y, pointNextToEnd.Y, false, false);
                                    break;
                                }
                            case EdgeType.Top:
                                {
                                    // A top-edge entry fixes the X at which the path arrives, so
                                    // the end contributes pointNextToEnd.X while the start still
                                    // contributes its Y.
                                    HandleRightHandSideCase(points, sourceNodeBounds, targetNodeBounds, pointNextToStart.Y, pointNextToEnd.X, false, false);
                                    break;
                                }
                            case EdgeType.Bottom:
                                {
                                    HandleLeftHandSideCase(points, sourceNodeBounds, targetNodeBounds, pointNextToStart.Y, pointNextToEnd.X, false, false);
                                    break;
                                }
                        }
                        break;
                    }
                case EdgeType.Top:
                    {
                        // Transposes both rectangles, swapping X with Y and Width with Height, so
                        // a top edge becomes a left edge and the left-edge handlers apply.
                        // Example: bounds (10, 20, 100, 40) become (20, 10, 40, 100).
                        Rect rotatedSourceBounds = new Rect(sourceNodeBounds.Y, sourceNodeBounds.X, sourceNodeBounds.Height, sourceNodeBounds.Width);
                        Rect rotatedTargetBounds = new Rect(targetNodeBounds.Y, targetNodeBounds.X, targetNodeBounds.Height, targetNodeBounds.Width);
                        // In the transposed frame the end side turns as well. A Left end becomes
                        // Top, Top becomes Left, Right becomes Bottom and Bottom becomes Right. So
                        // Left dispatches to the right-hand case and Right to the left-hand case,
                        // matching the Left start with Top and Bottom ends.
                        switch (endNodeClosestSide)
                        {
                            case EdgeType.Left:
                                {
                                    // pointNextToStart.X and pointNextToEnd.Y take the roles that
                                    // start Y and end X play in the unrotated call, because the
                                    // transposed frame swaps the axes.
                                    HandleRightHandSideCase(points, rotatedSourceBounds, rotatedTargetBounds, pointNextToStart.X, pointNextToEnd.Y, true, false);
                                    break;
                                }
                            case EdgeType.Top:
                                {
                                    HandleSameSideCase(points, rotatedSourceBounds, rotatedTargetBounds, pointNextToStart.X, pointNextToEnd.X, true, false);
                                    break;
                                }
                            case EdgeType.Right:
                                {
                                    HandleLeftHandSideCase(points, rotatedSourceBounds, rotatedTargetBounds, pointNextToStart.X, pointNextToEnd.Y, true, false);
                                    break;
                                }
                            case EdgeType.Bottom:
                                {
                                    HandleOpositeSideCase(points, rotatedSourceBounds, rotatedTargetBounds, pointNextToStart.X, pointNextToEnd.X, true, false);
                                    break;
                                }
                        }
                        break;
                    }
                // Right start mirrors Left: each end side maps to the same handler as before, and
                // isInverse makes the handler read Right edges and flip its left/right
                // comparisons.
                case EdgeType.Right:
                    {
                        switch (endNodeClosestSide)
                        {
                            case EdgeType.Left:
                                {
                                    // Same arguments as the Left-start call to the opposite-side
                                    // handler, with only isInverse set.
                                    HandleOpositeSideCase(points, sourceNodeBounds, targetNodeBounds, pointNextToStart.Y, pointNextToEnd.Y, false, true);
                                    break;
                                }
                            case EdgeType.Top:
                                {
                                    HandleRightHandSideCase(points, sourceNodeBounds, targetNodeBounds, pointNextToStart.Y, pointNextToEnd.X, false, true);
                                    break;
                                }
                            case EdgeType.Right:
                                {
                                    HandleSameSideCase(points, sourceNodeBounds, targetNodeBounds, pointNextToStart.Y, pointNextToEnd.Y, false, true);
                                    break;
                                }
                            case EdgeType.Bottom:
                                {
                                    HandleLeftHandSideCase(points, sourceNodeBounds, targetNodeBounds, pointNextToStart.Y, pointNextToEnd.X, false, true);
                                    break;
                                }
                        }
                        break;
                    }
                // Bottom start combines both transforms. The bounds are transposed as for Top and
                // isInverse is set as for Right, so the bottom edge is handled as the right edge
                // of the transposed rectangles.
                case EdgeType.Bottom:
                    {
                        Rect rotatedSourceBounds = new Rect(sourceNodeBounds.Y, sourceNodeBounds.X, sourceNodeBounds.Height, sourceNodeBounds.Width);
                        Rect rotatedTargetBounds = new Rect(targetNodeBounds.Y, targetNodeBounds.X, targetNodeBounds.Height, targetNodeBounds.Width);
                        switch (endNodeClosestSide)
                        {
                            case EdgeType.Left:
                                {
                                    HandleRightHandSideCase(points, rotatedSourceBounds, rotatedTargetBounds, pointNextToStart.X, pointNextToEnd.Y, true, true);
                                    break;
                                }
                            case EdgeType.Top:
                                {
                                    HandleOpositeSideCase(points, rotatedSourceBounds, rotatedTargetBounds, pointNextToStart.X, pointNextToEnd.X, true, true);
                                    break;
                                }
                            case EdgeType.Right:
                                {
                                    HandleLeftHandSideCase(points, rotatedSourceBounds, rotatedTargetBounds, pointNextToStart.X, pointNextToEnd.Y, true, true);
                                    break;
                                }
                            case EdgeType.Bottom:
                                {
                                    HandleSameSideCase(points, rotatedSourceBounds, rotatedTargetBounds, pointNextToStart.X, pointNextToEnd.X, true, true);
                                    break;
                                }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Perpendicular pairing that, in the base frame, leaves the source's left edge and enters
        /// the target's bottom edge. pointNextToStartCrossCoordinate is the start's Y and
        /// pointNextToEndCrossCoordinate the end's X. With isInverse the source's X becomes its
        /// Right, the target's Right becomes its X, and the left-of tests flip direction. Points
        /// are built as (main, cross) and emitted as (cross, main) when rotated.
        /// </summary>
        private static void HandleLeftHandSideCase(
            PointCollection points,
            Rect sourceNodeBounds,
            Rect targetNodeBounds, 
            double pointNextToStartCrossCoordinate, 
            double pointNextToEndCrossCoordinate, 
            bool isRotated,
            bool isInverse)
        {
            // End node's left edge is closest side to start node.
            if (sourceNodeBounds.IntersectsWith(targetNodeBounds))
            {
                // Overlapping rectangles get one corner on the source's outer edge at the target's
                // bottom level. Source X 200 and target Bottom 180 give (200, 180); inverted, the
                // source's Right is used.
                double sourceMainCoorId;
                if (isInverse)
                {
                    sourceMainCoorId = sourceNodeBounds.Right;
                }
                else
                {
                    sourceMainCoorId = sourceNodeBounds.X;
                }

                // The target's bottom is the entry level in this handler's frame, so every branch
                // aims the last corner at that level or at the end X.
                double targetCrossCoordinate = targetNodeBounds.Bottom;

                if (isRotated)
                {
                    // Rotated: the two values are swapped so the point maps back through the
                    // transposition into the caller's coordinates; every rotated branch below does
                    // the same.
                    points.Add(new Point(targetCrossCoordinate, sourceMainCoorId));
                }
                else
                {
                    points.Add(new Point(sourceMainCoorId, targetCrossCoordinate));
                }
            }
            else if (
                // Nodes do not intersect. Target node is completely to the left of source and is above in the Y direction. 
                !isInverse && sourceNodeBounds.X >= pointNextToEndCrossCoordinate && pointNextToStartCrossCoordinate >= targetNodeBounds.Bottom ||
                isInverse && sourceNodeBounds.Right <= pointNextToEndCrossCoordinate && pointNextToStartCrossCoordinate >= targetNodeBounds.Bottom)
            {
                // Route like this:
                //
                //  ↓   ST ----------------------
                //   |  | -------------
                //   |  |        |
                //   |  |        |
                //       |      TRG
                //       |        |
                //       |         |
                //       ---------↑
                if (isRotated)
                {
                    // Rotated form of the single corner built in the else branch.
                    points.Add(new Point(pointNextToStartCrossCoordinate, pointNextToEndCrossCoordinate));
                }
                else
                {
                    // The end X is at or left of the source's outer edge and the start level is at
                    // or below the target's bottom. One corner joins a horizontal run from the
                    // start to a vertical run up to the end: start Y 300 and end X 100 give (100,
                    // 300).
                    points.Add(new Point(pointNextToEndCrossCoordinate, pointNextToStartCrossCoordinate));
                }
            }
            else if (
                // Nodes do not intersect. Target node is completely to the left of source.
                !isInverse && sourceNodeBounds.X >= targetNodeBounds.Right && pointNextToStartCrossCoordinate < targetNodeBounds.Bottom ||
                isInverse && sourceNodeBounds.Right <= targetNodeBounds.X && pointNextToStartCrossCoordinate < targetNodeBounds.Bottom)
            {
                // Route like this:
                //
                //  ↓   ST ----------------------
                //   |  | ----------------       |
                //   |  |                |       |
                //   |  |         -------↓       |
                //   |  |______   |    
                //       |    TRG↑        
                //       |______|
                //

                double coordinate;
                // Reached when the target lies wholly beyond the source's outer edge but the start
                // level is above its bottom, so a single corner would cut through the target. The
                // column is the target's edge facing the source.
                if (isInverse)
                {
                    coordinate = targetNodeBounds.X;
                }
                else
                {
                    coordinate = targetNodeBounds.Right;
                }

                if (isRotated)
                {
                    points.Add(new Point(pointNextToStartCrossCoordinate, coordinate));
                    points.Add(new Point(targetNodeBounds.Bottom, coordinate));
                }
                else
                {
                    // Two corners: across to that column at the start level, then along it to the
                    // target's bottom. Target Right 120, Bottom 250 and start Y 150 give (120,
                    // 150) then (120, 250).
                    points.Add(new Point(coordinate, pointNextToStartCrossCoordinate));
                    points.Add(new Point(coordinate, targetNodeBounds.Bottom));
                }
            }
            else if (
                // Nodes do not intersect. Target node is below and to the left of source node.
                !isInverse && sourceNodeBounds.X >= pointNextToEndCrossCoordinate && sourceNodeBounds.Bottom <= targetNodeBounds.Y ||
                isInverse && sourceNodeBounds.Right <= pointNextToEndCrossCoordinate && sourceNodeBounds.Bottom <= targetNodeBounds.Y)
            {
                // Routing like this:
                //
                //  ↓   ST ----------------------
                //   |   ------------------------
                //   |        |
                //   |  ST    ↓
                //   |   |TRG--------
                //       |           |
                //       |           |
                //       -------------
                //
                double sourceMainCoorId;
                double sourceCrossCoordinate;
                // Target lies below the source with its entry X beyond the source's outer edge.
                // The path drops at the source's edge to the target's top level, crosses to the
                // target's facing edge, then runs down that edge to the bottom level.
                // sourceCrossCoordinate holds the target's facing edge, not a source value.
                if (isInverse)
                {
                    sourceMainCoorId = sourceNodeBounds.Right;
                    sourceCrossCoordinate = targetNodeBounds.X;
                }
                else
                {
                    sourceMainCoorId = sourceNodeBounds.X;
                    sourceCrossCoordinate = targetNodeBounds.Right;
                }

                if (isRotated)
                {
                    points.Add(new Point(targetNodeBounds.Y, sourceMainCoorId));
                    points.Add(new Point(targetNodeBounds.Y, sourceCrossCoordinate));
                    points.Add(new Point(targetNodeBounds.Bottom, sourceCrossCoordinate));
                }
                else
                {
                    // Source X 200, target Y 300, target Right 150 and Bottom 400 give (200, 300),
                    // (150, 300), (150, 400).
                    points.Add(new Point(sourceMainCoorId, targetNodeBounds.Y));
                    points.Add(new Point(sourceCrossCoordinate, targetNodeBounds.Y));
                    points.Add(new Point(sourceCrossCoordinate, targetNodeBounds.Bottom));
                }
            }
            else if (
                // Nodes do not intersect. Target node is entirely below the source and intersects with it in X direction.
                !isInverse && sourceNodeBounds.X <= pointNextToEndCrossCoordinate && sourceNodeBounds.Y >= targetNodeBounds.Bottom ||
                isInverse && sourceNodeBounds.Right >= pointNextToEndCrossCoordinate && sourceNodeBounds.Y >= targetNodeBounds.Bottom)
            {
                // Routing like this:
                //  ↓  
                //   |  ST ----------------
                //   |   |          |     |
                //   |   |          |     |
                //   |   |__________|     |
                //   |
                //   |  TRG  ---------↑
                //       |          |
                //       |          |
                //       -------------
                //
                double targetCrossCoordinate = targetNodeBounds.Bottom;
                double sourceMainCoorId;
                // Target lies wholly above the source and its entry X is at or inside the source's
                // outer edge. One corner at (source edge, target bottom) suffices, the same point
                // the overlap branch produces.
                if (isInverse)
                {
                    sourceMainCoorId = sourceNodeBounds.Right;
                }
                else
                {
                    sourceMainCoorId = sourceNodeBounds.X;
                }

                if (isRotated)
                {
                    points.Add(new Point(targetCrossCoordinate, sourceMainCoorId));
                }
                else
                {
                    points.Add(new Point(sourceMainCoorId, targetCrossCoordinate));
                }
            }
            else
            {
                double mainCoordindate;
                double crossCoordindate;

                // Fallback when no placement test matched: detour outside both rectangles. The
                // column is the outermost outer edge, the smaller X, or the larger Right when
                // inverted. The row is the larger Bottom in both directions.
                if (isInverse)
                {
                    mainCoordindate = Math.Max(sourceNodeBounds.Right, targetNodeBounds.Right);
                    crossCoordindate = Math.Max(sourceNodeBounds.Bottom, targetNodeBounds.Bottom);
                }
                else
                {
                    // The path therefore goes out past both nodes, down below them, and back
                    // across to the end X.
                    mainCoordindate = Math.Min(sourceNodeBounds.X, targetNodeBounds.X);
                    crossCoordindate = Math.Max(sourceNodeBounds.Bottom, targetNodeBounds.Bottom);
                }

                // Routing like this:
                //T->  ↳--------↑
                //     |        |
                //     |        |
                //  ---↓--------
                //
                if (isRotated)
                {
                    points.Add(new Point(pointNextToStartCrossCoordinate, mainCoordindate));
                    points.Add(new Point(crossCoordindate, mainCoordindate));
                    points.Add(new Point(crossCoordindate, pointNextToEndCrossCoordinate));
                }
                else
                {
                    // Source X 200, target X 150, bottoms 260 and 300, start Y 100 and end X 180
                    // give (150, 100), (150, 300), (180, 300).
                    points.Add(new Point(mainCoordindate, pointNextToStartCrossCoordinate));
                    points.Add(new Point(mainCoordindate, crossCoordindate));
                    points.Add(new Point(pointNextToEndCrossCoordinate, crossCoordindate));
                }
            }
        }

        /// <summary>
        /// Counterpart of the left-hand case for a path entering the target's top edge in the base
        /// frame. Every test and point that used the target's bottom uses its top, and the
        /// above/below tests are reversed. Parameter meanings, branch order and the effect of
        /// isInverse and isRotated are unchanged.
        /// </summary>
        private static void HandleRightHandSideCase(
            PointCollection points,
            Rect sourceNodeBounds,
            Rect targetNodeBounds,
            double pointNextToStartCrossCoordinate,
            double pointNextToEndCrossCoordinate,
            bool isRotated,
            bool isInverse)
        {
            // End node's left edge is closest side to start node.
            if (sourceNodeBounds.IntersectsWith(targetNodeBounds))
            {
                // Overlap: one corner on the source's outer edge at the target's top level.
                double mainCoordinate;
                if (isInverse)
                {
                    mainCoordinate = sourceNodeBounds.Right;
                }
                else
                {
                    mainCoordinate = sourceNodeBounds.X;
                }

                if (isRotated)
                {
                    points.Add(new Point(targetNodeBounds.Top, mainCoordinate));
                }
                else
                {
                    points.Add(new Point(mainCoordinate, targetNodeBounds.Top));
                }
            }
            else if (
                // Nodes do not intersect. Target node is completely to the left of source and is above in the Y direction. 
                !isInverse && sourceNodeBounds.X >= pointNextToEndCrossCoordinate && pointNextToStartCrossCoordinate <= targetNodeBounds.Top ||
                isInverse && sourceNodeBounds.Right <= pointNextToEndCrossCoordinate && pointNextToStartCrossCoordinate <= targetNodeBounds.Top)
            {
                // Route like this:
                //
                //  ↓   ST ----------------------
                //   |  | -------------
                //   |  |        |TRG↑
                //   |  |        -----
                //   |  |             |
                //       |         |
                //       |         |
                //       -----------
                //
                if (isRotated)
                {
                    points.Add(new Point(pointNextToStartCrossCoordinate, pointNextToEndCrossCoordinate));
                }
                else
                {
                    // The start level is at or above the target's top and the end X is beyond the
                    // source's outer edge, so one corner (end X, start Y) joins them. End X 100
                    // and start Y 50 give (100, 50).
                    points.Add(new Point(pointNextToEndCrossCoordinate, pointNextToStartCrossCoordinate));
                }
            }
            else if (
                // Nodes do not intersect. Target node is completely to the left of source.
                !isInverse && sourceNodeBounds.X >= targetNodeBounds.Right && pointNextToStartCrossCoordinate > targetNodeBounds.Top ||
                isInverse && sourceNodeBounds.Right <= targetNodeBounds.X && pointNextToStartCrossCoordinate > targetNodeBounds.Top)
            {
                // Route like this:
                //
                //  TRG↓   ST ----------------------
                //   |  | ----------------       |
                //   |  |                |       |
                //   |  |         -------↓       |
                //   |  |______   |    
                //       |        |        
                //       |______  |
                //              ↑        
                //              |
                //              |
                //              |
                //              |
                //              |_______   
                //                      ↑
                //                      |

                double coordinate;
                // The target lies wholly beyond the source but the start level is below its top.
                // The path runs across to the target's facing edge at the start level, then up
                // that edge to the top: (target Right, start Y), (target Right, target Top).
                if (isInverse)
                {
                    coordinate = targetNodeBounds.X;
                }
                else
                {
                    coordinate = targetNodeBounds.Right;
                }

                if (isRotated)
                {
                    points.Add(new Point(pointNextToStartCrossCoordinate, coordinate));
                    points.Add(new Point(targetNodeBounds.Top, coordinate));
                }
                else
                {
                    points.Add(new Point(coordinate, pointNextToStartCrossCoordinate));
                    points.Add(new Point(coordinate, targetNodeBounds.Top));
                }
            }
            else if (
                // Nodes do not intersect. Target node is below and to the left of source node.
                !isInverse && sourceNodeBounds.X >= pointNextToEndCrossCoordinate && sourceNodeBounds.Y >= targetNodeBounds.Bottom ||
                isInverse && sourceNodeBounds.Right <= pointNextToEndCrossCoordinate && sourceNodeBounds.Y >= targetNodeBounds.Bottom)
            {
                // Routing like this:
                //
                //  ↓   ST ----------------------
                //   |  ------------------------
                //   |        |
                //   |  ST    ↓
                //   |   | ------------ 
                //       |TRG          |
                //       |            |
                //       --------------
                //
                double sourceMainValue;
                double sourceCrossValue;
                // The target lies wholly above the source with its entry X beyond the source's
                // edge. The path rises at the source's edge to the target's bottom level, crosses
                // to the target's facing edge, and climbs it to the top level. Source X 200,
                // target Right 120, Bottom 80 and Top 20 give (200, 80), (120, 80), (120, 20).
                if (isInverse)
                {
                    sourceMainValue = sourceNodeBounds.Right;
                    sourceCrossValue = targetNodeBounds.X;
                }
                else
                {
                    sourceMainValue = sourceNodeBounds.X;
                    sourceCrossValue = targetNodeBounds.Right;
                }

                if (isRotated)
                {
                    points.Add(new Point(targetNodeBounds.Bottom, sourceMainValue));
                    points.Add(new Point(targetNodeBounds.Bottom, sourceCrossValue));
                    points.Add(new Point(targetNodeBounds.Top, sourceCrossValue));
                }
                else
                {
                    points.Add(new Point(sourceMainValue, targetNodeBounds.Bottom));
                    points.Add(new Point(sourceCrossValue, targetNodeBounds.Bottom));
                    points.Add(new Point(sourceCrossValue, targetNodeBounds.Top));
                }
            }
            else if (
                // Nodes do not intersect. Target node is entirely below the source and intersects with it in X direction.
                !isInverse && sourceNodeBounds.X <= pointNextToEndCrossCoordinate && sourceNodeBounds.Bottom <= targetNodeBounds.Y ||
                isInverse && sourceNodeBounds.Right >= pointNextToEndCrossCoordinate && sourceNodeBounds.Bottom <= targetNodeBounds.Y)
            {
                // Routing like this:
                //  ↓  
                //   |   ST ----------------
                //   |    |          |     |
                //   |    |          |     |
                //   |    |__________|     |
                //   |
                //   |  
                //       |          TRG↑   |
                //       |           |     |
                //       -------------------
                double sourceMainValue;
                // The target is wholly below the source and its entry X is at or inside the
                // source's outer edge. One corner at (source edge, target top) reaches the entry
                // level.
                if (isInverse)
                {
                    sourceMainValue = sourceNodeBounds.Right;
                }
                else
                {
                    sourceMainValue = sourceNodeBounds.X;
                }

                double target = targetNodeBounds.Top;
                if (isRotated)
                {
                    points.Add(new Point(target, sourceMainValue));
                }
                else
                {
                    points.Add(new Point(sourceMainValue, target));
                }
            }
            else
            {
                double mainCoordindate;
                double crossCoordindate;

                // Fallback detour: the column is chosen as in the left-hand case, and the row is
                // the smaller Y, the higher of the two tops. The path passes above both nodes
                // before turning to the end X.
                if (isInverse)
                {
                    mainCoordindate = Math.Max(sourceNodeBounds.Right, targetNodeBounds.Right);
                    crossCoordindate = Math.Min(sourceNodeBounds.Y, targetNodeBounds.Y);
                }
                else
                {
                    mainCoordindate = Math.Min(sourceNodeBounds.X, targetNodeBounds.X);
                    // Source X 200, target X 150, tops 40 and 10, start Y 100 and end X 180 give
                    // (150, 100), (150, 10), (180, 10).
                    crossCoordindate = Math.Min(sourceNodeBounds.Y, targetNodeBounds.Y);
                }

                // Routing like this:
                //T->  ↳--------↳
                //     |        |
                //     |        |
                //  ---↓--------↳
                //
                if (isRotated)
                {
                    points.Add(new Point(pointNextToStartCrossCoordinate, mainCoordindate));
                    points.Add(new Point(crossCoordindate, mainCoordindate));
                    points.Add(new Point(crossCoordindate, pointNextToEndCrossCoordinate));
                }
                else
                {
                    points.Add(new Point(mainCoordindate, pointNextToStartCrossCoordinate));
                    points.Add(new Point(mainCoordindate, crossCoordindate));
                    points.Add(new Point(pointNextToEndCrossCoordinate, crossCoordindate));
                }
            }
        }

        /// <summary>
        /// Base frame: the path leaves the source's left edge and enters the target's right edge,
        /// and both cross coordinates are Y values. The first two branches take a target whose
        /// entry edge reaches the source's outer edge and that lies wholly below or wholly above
        /// the source. The third takes the remaining horizontal overlap, and the last a target
        /// wholly beyond the source. isInversed here plays the part of isInverse.
        /// </summary>
        private static void HandleOpositeSideCase(
            PointCollection points,
            Rect sourceNodeBounds,
            Rect targetNodeBounds,
            double pointNextToStartCrossCoordinate,
            double pointNextToEndCrossCoordinate,
            bool isRotated,
            bool isInversed)
        {
            // End node's left edge is closest side to start node.
            if (!isInversed && sourceNodeBounds.X <= targetNodeBounds.Right && sourceNodeBounds.Bottom < targetNodeBounds.Y ||
                isInversed && sourceNodeBounds.Right >= targetNodeBounds.X && sourceNodeBounds.Bottom < targetNodeBounds.Y)
            {
                // Target below: two corners on the target's top level, at the source's outer edge
                // and at the target's entry edge. Source X 200, target Y 400 and target Right 300
                // give (200, 400) then (300, 400).
                double mainValue = targetNodeBounds.Y;
                double sourceCrossValue;
                double targetCrossValue;
                if (isInversed)
                {
                    sourceCrossValue = sourceNodeBounds.Right;
                    targetCrossValue = targetNodeBounds.X;
                }
                else
                {
                    sourceCrossValue = sourceNodeBounds.X;
                    targetCrossValue = targetNodeBounds.Right;
                }

                // Route like this:
                //
                //  ↓   ST ----------
                //   |  |            |
                //   |  |            |
                //   |  |            |
                //   |  |----------TRG
                //         
                if (isRotated)
                {
                    points.Add(new Point(mainValue, sourceCrossValue));
                    points.Add(new Point(mainValue, targetCrossValue));
                }
                else
                {
                    points.Add(new Point(sourceCrossValue, mainValue));
                    points.Add(new Point(targetCrossValue, mainValue));
                }
            }
            else if (
                // Nodes do not intersect. Target node is entirely below the source and intersects with it in X direction.
                !isInversed && sourceNodeBounds.X <= targetNodeBounds.Right && sourceNodeBounds.Y > targetNodeBounds.Bottom ||
                isInversed && sourceNodeBounds.Right >= targetNodeBounds.X && sourceNodeBounds.Y > targetNodeBounds.Bottom)
            {
                // Routing like this:
                //   ST ----------
                //    |            |
                //    |            |
                //    |            |
                //  ------↓        ↓
                //    TRG|        |
                //       -----------
                // OR
                //   |  ST ------------------
                //      |            |     |
                //      |            |     |
                //      |            ↓     |
                //      |    TRG	   |     |
                //      -------------------
                //
                double mainValue = targetNodeBounds.Bottom;
                // Target above: the same two corners, but on the level of the target's bottom.
                double sourceCrossValue;
                double targetCrossValue;
                if (isInversed)
                {
                    sourceCrossValue = sourceNodeBounds.Right;
                    targetCrossValue = targetNodeBounds.X;
                }
                else
                {
                    sourceCrossValue = sourceNodeBounds.X;
                    targetCrossValue = targetNodeBounds.Right;
                }

                if (isRotated)
                {
                    points.Add(new Point(mainValue, sourceCrossValue));
                    points.Add(new Point(mainValue, targetCrossValue));
                }
                else
                {
                    points.Add(new Point(sourceCrossValue, mainValue));
                    points.Add(new Point(targetCrossValue, mainValue));
                }
            }

            // Nodes intersect or are close to each other (within deadzone)
            else if (
                // Nodes overlap in X direction
                !isInversed && sourceNodeBounds.X < targetNodeBounds.Right && (!(sourceNodeBounds.Y > targetNodeBounds.Bottom) ||
                !(sourceNodeBounds.Bottom < targetNodeBounds.Top)) ||
                isInversed && sourceNodeBounds.Right > targetNodeBounds.X && (!(sourceNodeBounds.Y > targetNodeBounds.Bottom) ||
                !(sourceNodeBounds.Bottom < targetNodeBounds.Top)))
            {
                // Routing like this:
                //
                //     |  ST ----------
                //     |   |           |
                //     |   |           |
                //  ---     ------------
                //  |
                //  |   ----------↑
                //  |   |         |
                //  |   |         |
                //  |   |    TRG  |
                //  |   |         |
                //  |   |         |
                //  |   |_________|
                //  ↓ 
                //
                //               ------------
                // TRG  ------------ST      |
                //               |          |
                //               |          |
                //               -------------
                //
                double extraTargetSpace = ((pointNextToStartCrossCoordinate + pointNextToEndCrossCoordinate)/2) - 0.0001;
                // The parenthesised part of the branch test only fails when the source lies both
                // wholly below and wholly above the target, which non-negative heights rule out,
                // so the X test decides. The candidate rows are the topmost top and the bottommost
                // bottom of the pair.
                double mainValue = Math.Min(sourceNodeBounds.Y, targetNodeBounds.Y);
                double maxVal = Math.Max(sourceNodeBounds.Bottom, targetNodeBounds.Bottom);

                // The row nearer the midpoint of the two stub levels is kept. Subtracting 0.0001
                // from that midpoint sends an exact tie to the top: tops 0, bottoms 100 and stubs
                // at 40 and 60 give midpoint 49.9999, distances 49.9999 and 50.0001, and row 0.
                mainValue = Math.Abs(mainValue - extraTargetSpace) < Math.Abs(maxVal - extraTargetSpace) ? mainValue : maxVal; ;
                double sourceCrossValue;
                double targetCrossValue;
                if (isInversed)
                {
                    sourceCrossValue = sourceNodeBounds.Right;
                    targetCrossValue = targetNodeBounds.X;
                }
                else
                {
                    sourceCrossValue = sourceNodeBounds.X;
                    targetCrossValue = targetNodeBounds.Right;
                }

                // special case - node is in the middle of the path between the 2 nodes
                if (!isInversed && sourceNodeBounds.X > targetNodeBounds.X && sourceNodeBounds.X < targetNodeBounds.Right ||
                    isInversed && targetNodeBounds.X > sourceNodeBounds.X && targetNodeBounds.X < sourceNodeBounds.Right)
                {
                    // The source's outer edge lies strictly inside the target's horizontal span
                    // (inverted: the target's X lies strictly inside the source's span). Here the
                    // path uses the row midway between the stubs instead of going round; stubs at
                    // 40 and 60 give 49.9999.
                    mainValue = extraTargetSpace;
                }

                if (isRotated)
                {
                    points.Add(new Point(mainValue, sourceCrossValue));
                    points.Add(new Point(mainValue, targetCrossValue));
                }
                else
                {
                    points.Add(new Point(sourceCrossValue, mainValue));
                    points.Add(new Point(targetCrossValue, mainValue));
                }
            }

            // Nodes are in opposite X directions and not withing a deadzone:
            //
            // ST ----------
            //  |            |
            //  |            |
            //  |            ↓
            //  |     TRG----------
            //        |           |
            //        |           |
            //        -------------
            //

            else
            {
                // Reached only when the source's X is at or past the target's Right (inverted: the
                // source's Right at or before the target's X). One corner joins the start level to
                // the target's entry edge: target Right 100 and start Y 250 give (100, 250).
                double coordinate;
                if (isInversed)
                {
                    coordinate = targetNodeBounds.X;
                }
                else
                {
                    coordinate = targetNodeBounds.Right;
                }

                if (isRotated)
                {
                    points.Add(new Point(pointNextToStartCrossCoordinate, coordinate));
                }
                else
                {
                    points.Add(new Point(coordinate, pointNextToStartCrossCoordinate));
                }
            }
        }

        /// <summary>
        /// Base frame: both ends are on left edges, so the path must run outside whichever node
        /// reaches further out; both cross coordinates are Y values. The first branch covers
        /// overlapping rectangles and rectangles that do not overlap vertically. The other two
        /// cover side-by-side nodes: the second detours around the target when it lies further out,
        /// the last around the source.
        /// </summary>
        private static void HandleSameSideCase(
            PointCollection points,
            Rect sourceNodeBounds,
            Rect targetNodeBounds,
            double pointNextToStartCrossCoordinate,
            double pointNextToEndCrossCoordinate,
            bool isRotated,
            bool isInverse)
        {
            // End node's left edge is closest side to start node.
            if (sourceNodeBounds.IntersectsWith(targetNodeBounds) ||
                sourceNodeBounds.Y >= targetNodeBounds.Bottom ||
                sourceNodeBounds.Bottom <= targetNodeBounds.Y)
            {
                // One corner on the outermost outer edge, at the stub level of the node that lies
                // further in, so the path runs along that edge and then straight across.
                double mainValue;
                double crossValue;
                if (isInverse)
                {
                    // Routing like this:
                    //      ST ------------
                    //       |             |
                    //       |             |
                    //       ---------------
                    //  |
                    //  |----------  
                    //             |  TRG
                    //   ST as To--
                    mainValue = sourceNodeBounds.Right > targetNodeBounds.Right ? pointNextToEndCrossCoordinate : pointNextToStartCrossCoordinate;
                    // Inverted: the outermost right edge is used; equal Right values pick the
                    // start level because the comparison is strict.
                    crossValue = Math.Max(sourceNodeBounds.Right, targetNodeBounds.Right);
                }
                else
                {
                    // Routing like this:
                    //      TRG ------------
                    //       |             |
                    //       |             |
                    //       ---------------
                    //  |
                    //  -------------  
                    //              |  ST
                    //
                    mainValue = sourceNodeBounds.X < targetNodeBounds.X ? pointNextToEndCrossCoordinate : pointNextToStartCrossCoordinate;
                    // Source X 50, target X 200, start Y 100 and end Y 400: the source is further
                    // out, so the corner is (50, 400). Equal X values pick the start level.
                    crossValue = Math.Min(sourceNodeBounds.X, targetNodeBounds.X);
                }

                if (isRotated)
                {
                    points.Add(new Point(mainValue, crossValue));
                }
                else
                {
                    points.Add(new Point(crossValue, mainValue));
                }
            }
            else if (
                // Nodes are not inrersected, they are in same X directions:
                !isInverse && sourceNodeBounds.X > targetNodeBounds.Right ||
                isInverse && sourceNodeBounds.X < targetNodeBounds.Right)
            {
                // Routing like this:
                //
                //        TRG|---
                //      |    |  |
                //      |    |  ↓
                //      ------------
                //
                //         -----------
                //    ST-----       |
                //    |  |  |       |
                //    |  |  ↓       |
                //    -------------
                double mainValue;
                // The target lies further out with the rectangles overlapping vertically, so the
                // path has to pass over or under the target to reach its entry edge.
                double sourceCrossValue;
                double targetCrossValue;

                // Goes round the side of the target nearer the start level. Target 100 to 300 with
                // start Y 150 compares 50.0001 with 150 and goes over at min(100, 150) = 100.
                // Start Y 200 compares 100.0001 with 100, so a midway start goes under. Min and
                // Max keep the start level when it already clears the target.
                if (Math.Abs(targetNodeBounds.Y - pointNextToStartCrossCoordinate - 0.0001) < Math.Abs(targetNodeBounds.Bottom - pointNextToStartCrossCoordinate))
                {
                    mainValue = Math.Min(targetNodeBounds.Y, pointNextToStartCrossCoordinate);
                }
                else
                {
                    mainValue = Math.Max(targetNodeBounds.Bottom, pointNextToStartCrossCoordinate);
                }

                if (isInverse)
                {
                    sourceCrossValue = targetNodeBounds.X;
                    targetCrossValue = targetNodeBounds.Right;
                }
                else
                {
                    // The path runs beside the target's edge facing the source, then crosses on
                    // the chosen row to its entry edge. For target 20 to 80 wide, start Y 150 and
                    // row 100 that gives (80, 150), (80, 100), (20, 100).
                    sourceCrossValue = targetNodeBounds.Right;
                    targetCrossValue = targetNodeBounds.X;
                }

                if (isRotated)
                {
                    points.Add(new Point(pointNextToStartCrossCoordinate, sourceCrossValue));
                    points.Add(new Point(mainValue, sourceCrossValue));
                    points.Add(new Point(mainValue, targetCrossValue));
                }
                else
                {
                    points.Add(new Point(sourceCrossValue, pointNextToStartCrossCoordinate));
                    points.Add(new Point(sourceCrossValue, mainValue));
                    points.Add(new Point(targetCrossValue, mainValue));
                }
            }
            else
            {
                // Routing like this:
                //      ST |---
                //         |  |
                //         |  |
                // TRG_    _   _
                //   |    | | |
                //   |    | | |
                //   |    | | |
                //
                //             -----------
                //   TRG  ------       |
                //             |        |
                //          |  |        |
                //          |  ↓     ST |
                //          ------------------
                //          |               |
                //          -----------------

                double mainValue;
                // The source lies further out, so the detour goes around the source instead,
                // starting at its outer edge.
                double sourceCrossValue;
                double targetCrossValue;

                // Same side choice as for the target, but measuring the end level against the
                // source's top and bottom, with the same tie rule toward the bottom.
                if (Math.Abs(sourceNodeBounds.Y - pointNextToEndCrossCoordinate - 0.0001) < Math.Abs(sourceNodeBounds.Bottom - pointNextToEndCrossCoordinate))
                {
                    mainValue = Math.Min(sourceNodeBounds.Y, pointNextToEndCrossCoordinate);
                }
                else
                {
                    mainValue = Math.Max(sourceNodeBounds.Bottom, pointNextToEndCrossCoordinate);
                }

                if (isInverse)
                {
                    targetCrossValue = sourceNodeBounds.X;
                    sourceCrossValue = sourceNodeBounds.Right;
                }
                else
                {
                    targetCrossValue = sourceNodeBounds.Right;
                    // The path crosses the source on the chosen row from its outer edge to its
                    // inner edge, then turns to the end level. Source X 100, Right 200, Y 0,
                    // Bottom 100 and end Y 60 compare 60.0001 with 40, pick row 100, and give
                    // (100, 100), (200, 100), (200, 60).
                    sourceCrossValue = sourceNodeBounds.X;
                }

                if (isRotated)
                {
                    points.Add(new Point(mainValue, sourceCrossValue));
                    points.Add(new Point(mainValue, targetCrossValue));
                    points.Add(new Point(pointNextToEndCrossCoordinate, targetCrossValue));
                }
                else
                {
                    points.Add(new Point(sourceCrossValue, mainValue));
                    points.Add(new Point(targetCrossValue, mainValue));
                    points.Add(new Point(targetCrossValue, pointNextToEndCrossCoordinate));
                }
            }
        }
    }
}
