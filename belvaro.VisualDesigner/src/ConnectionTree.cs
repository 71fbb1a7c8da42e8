/*
 * A connection whose route can branch. AddSegment attaches a new branch at the hit point of the
 * segment under the pointer, ending at a destination connector. RemoveSegment deletes either the
 * hit branch or the whole item. Both operations always report as allowed and redraw through
 * UpdateGeometry after changing the tree. New branches and their segments are subscribed to
 * PointsChanged so that edits inside them redraw the line, and deleting a branch unsubscribes and
 * disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
using belvaro.VisualDesigner.Properties;

namespace belvaro.VisualDesigner
{
    [TemplatePart(Name = "PART_ConnectionHitArea", Type = typeof(Path))]
    [TemplatePart(Name = "PART_ConnectionPath", Type = typeof(Path))]
    public class ConnectionTree : ConnectionItem
    {
        static ConnectionTree()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ConnectionTree), new FrameworkPropertyMetadata(typeof(ConnectionTree)));
        }
        public ConnectionTree()
        {

        }

        [System.Obsolete]
        public ConnectionTree(IConnectorInfo sourceInfo, IConnectorInfo destinationInfo)
        {
            SourceInfo = sourceInfo;
            DestinationInfo = destinationInfo;
        }

        public override bool CanAddSegment() => true;

        /// <summary>
        /// When hitPoint misses every segment, the tree is left unchanged but the line is still
        /// redrawn. The new branch gets hitPoint together with the route points minus their first
        /// one, has no source connector, and ends at dest.
        /// </summary>
        public override void AddSegment(Point hitPoint, IEnumerable<Point> pathPoints, Connector src, Connector dest)
        {
            if (PathSegmentTreeHelper.HitTest(PathTree, hitPoint, out PathSegmentTree hitPathTree, out int hitSegNo, out Segment hitSeg))
            {
                PolyLineSegmentTree branchTree = new PolyLineSegmentTree(this, hitPoint, pathPoints.Skip(1))
                {
                    Source = null,
                    Destination = dest,
                };
                // Both the branch tree and the segment returned by AddBranch are subscribed,
                // matching the per-branch unsubscription done on dispose and on branch deletion.
                branchTree.PointsChanged += OnSegmentTreePointsChanged;
                var newSeg = hitPathTree.AddBranch(hitPoint, branchTree, hitSegNo, null);
                newSeg.PointsChanged += OnSegmentTreePointsChanged;
            }
            UpdateGeometry();
        }

        public override bool CanRemoveSegment() => true;

        /// <summary>
        /// Unlike the base, a null callback skips both removal and the redraw.
        /// </summary>
        public override void RemoveSegment(Predicate<ConnectionItem> completelyDeleteAction)
        {
            if (completelyDeleteAction != null)
            {
                RemoveSegmentLogic(completelyDeleteAction);
                UpdateGeometry();
            }
        }

        /// <summary>
        /// Decides by the branch last hit under the pointer. When there is no hit branch, or it is
        /// the root, the whole connection goes to the callback without asking. A non-root branch is
        /// deleted only after the user answers Yes in a message box titled with the main window's
        /// title.
        /// </summary>
        private void RemoveSegmentLogic(Predicate<ConnectionItem> completelyDeleteAction)
        {
            PathSegmentTree hitTree = HitPathTree;
            if (hitTree != null)
            {
                if (hitTree.IsRoot)
                {
                    // アイテム削除
                    completelyDeleteAction(this);
                }
                else
                {
                    MessageBoxResult ret = MessageBox.Show(Resources.DeletePathTreeSegQ, System.Windows.Application.Current.MainWindow.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (MessageBoxResult.Yes == ret)
                    {
                        DeleteConnectionSegment();
                    }
                }
            }
            else
            {
                // アイテム削除
                completelyDeleteAction(this);
            }
        }

        /// <summary>
        /// 線分削除ロジック-2
        /// </summary>
        private void RemoveSegmentLogic2(Predicate<ConnectionItem> completelyDeleteAction)
        {
            // Variant that asks for confirmation only when the hit branch has sub-branches. After
            // a Yes, or straight away when there are no sub-branches, the root deletes the whole
            // item and any other branch deletes just itself.
            PathSegmentTree hitTree = HitPathTree;
            if (hitTree != null)
            {
                if (hitTree.HasBranch)
                {
                    MessageBoxResult ret = MessageBox.Show(Resources.DeletePathTreeSegQ, System.Windows.Application.Current.MainWindow.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (MessageBoxResult.Yes == ret)
                    {
                        if (hitTree.IsRoot)
                        {
                            // アイテム削除
                            completelyDeleteAction(this);
                        }
                        else
                        {
                            DeleteConnectionSegment();
                        }
                    }
                }
                else
                {
                    if (hitTree.IsRoot)
                    {
                        // アイテム削除
                        completelyDeleteAction(this);
                    }
                    else
                    {
                        DeleteConnectionSegment();
                    }
                }
            }
            else
            {
                // アイテム削除
                completelyDeleteAction(this);
            }
        }

        /// <summary>
        /// Removes the hit branch from its parent, unhooks and disposes it, and clears HitPathTree,
        /// so a repeated delete does nothing until a new hit test. The root has no parent and is
        /// never removed here.
        /// </summary>
        private void DeleteConnectionSegment()
        {
            if (HitPathTree != null && HitPathTree.Parent != null)
            {
                HitPathTree.Parent.RemoveBranch(HitPathTree);
                HitPathTree.PointsChanged -= OnSegmentTreePointsChanged;
                HitPathTree.Dispose();
                HitPathTree = null;
            }
        }
    }
}
