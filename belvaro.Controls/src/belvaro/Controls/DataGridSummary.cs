/*
 * Draws a row of merged group headers above a WPF DataGrid and keeps that row aligned with the
 * grid's columns. Each column's group comes from DataGridColumnExtensions.GetGroupName, and
 * DefaultGroupName is used for columns that have none. Refresh groups the columns by name in
 * display order, rebuilds PART_HeaderGrid with one fixed-width column per grid column (plus one
 * for the row header), and lays one Border across each group. Refresh does nothing until a
 * DataGrid is set and the template has supplied PART_HeaderGrid, so it is also called from
 * OnApplyTemplate, the DataGrid change callback and the grid's Loaded event. Column widths, grid
 * resizing and horizontal scrolling are mirrored onto the header row. Dragging one group header
 * onto another swaps the two groups, and a user column reorder that would split a group is put
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace belvaro.Controls
{
    /// <summary>
    /// The grid this control describes is attached through the DataGrid property, not by placing
    /// the grid inside the control.
    /// </summary>
    public class DataGridSummary : Control
    {
        
        #region DataGrid → summary
        
        
        
        /// <summary>
        /// Setting this moves the Loaded, SizeChanged and column reordering subscriptions from the
        /// previous grid to the new one in OnDataGridChanged.
        /// </summary>
        public static readonly DependencyProperty DataGridProperty =
            DependencyProperty.Register(
                nameof(DataGrid),
                typeof(DataGrid),
                typeof(DataGridSummary),
                new PropertyMetadata(null, OnDataGridChanged));

        /// <summary>
        /// Template parts resolved in OnApplyTemplate. _headerGrid holds the generated column
        /// definitions and header Borders, and _headerScrollViewer is scrolled to follow the grid.
        /// </summary>
        private Grid _headerGrid;
        private ScrollViewer _headerScrollViewer;
        /// <summary>
        /// The first ScrollViewer found inside the attached grid's visual tree; its ScrollChanged
        /// event drives SyncScroll.
        /// </summary>
        private ScrollViewer _dataGridScrollViewer;
        /// <summary>
        /// Tracks whether OnScrollViewerScrollChanged is attached to _dataGridScrollViewer, so the
        /// handler is detached only when it was attached.
        /// </summary>
        private bool _isScrollViewerSubscribed = false;

        /// <summary>
        /// DisplayIndex of the column being dragged, captured in ColumnReordering before the move.
        /// A value of -1 means nothing was captured, and CanMoveColumn treats that as an allowed
        /// move.
        /// </summary>
        private int _oldColumnIndex = -1;
        
        private void OnDataGridColumnReordering(object sender, DataGridColumnReorderingEventArgs e)
        {
            _oldColumnIndex = e.Column.DisplayIndex;
        }

        /// <summary>
        /// Runs after the grid has applied the user's move, so CanMoveColumn judges the new layout.
        /// If that layout splits a group, the column is sent back to its captured position. Refresh
        /// runs in both cases so the headers match the final order.
        /// </summary>
        private void OnDataGridColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            if (!CanMoveColumn(_oldColumnIndex, e.Column.DisplayIndex))
            {
                // Setting DisplayIndex back makes the grid shift the other columns again, which
                // restores the layout from before the drag.
                e.Column.DisplayIndex = _oldColumnIndex;
                _oldColumnIndex = -1;
            }
            Refresh();
        }
        
        /// <summary>Проверяет, можно ли переместить колонку с oldIndex на newIndex.</summary>
        private bool CanMoveColumn(int oldIndex, int newIndex)
        {
            // With no grid or no columns there is nothing to split.
            if (DataGrid == null || DataGrid.Columns.Count == 0)
                return true;
 
            // The indexes only serve these early exits. The loop below checks the current column
            // layout, which already includes the move when this is called from
            // OnDataGridColumnReordered.
            if (oldIndex == -1 || oldIndex == newIndex)
                return true;

            // Walks the columns in display order and tracks the group of the current run. When the
            // name changes, that run is over, and any later column with the old name means the
            // group has been split. Example: groups A,A,B,A fail at the B because an A follows,
            // while A,A,B,B,C pass.
            var columns = GetOrderedColumnsByDisplayIndex();
            // Set once the first column's group has been taken as the current run.
            bool isFirst = false;
            string currentGroupName = string.Empty;
            for (int i = 0; i < columns.Count; i++)
            {
                // GetGroupName maps an empty name to DefaultGroupName, so all ungrouped columns
                // count as one group here.
                var groupName = GetGroupName(columns[i]);
                if (!isFirst)
                {
                    currentGroupName = groupName;
                    isFirst = true;
                }
                else if (currentGroupName != groupName)
                {
                    // Группа закончилась. Проверяем все оставшиеся колонки. Они должны быть без этой группы.
                    
                    bool result = columns.Skip(i).Any(c => GetGroupName(c) == currentGroupName);
                    
                    // Skip(i) starts at the column that opened the new run, and that column's name
                    // differs, so only columns after the finished run can match.
                    if (result)
                    {
                        // Если хотя бы одна из оставшихся колонок имеет эту группу, то перемещать нельзя. Т.к. оно разорвёт группу.
                        return false;
                    }
                    
                    // The new name becomes the run whose continuity is checked next.
                    currentGroupName = groupName;
                }
            }
            // Reached when every group forms one contiguous run.
            return true;
        }
        
        #endregion

        #region Dependency Properties

        /// <summary>
        /// When set, this is the ContentTemplate of each header, and the template receives the
        /// group name as its content.
        /// </summary>
        public static readonly DependencyProperty GroupHeaderTemplateProperty =
            DependencyProperty.Register(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(DataGridSummary));

        /// <summary>
        /// Applied only to the TextBlock built when no GroupHeaderTemplate is set.
        /// </summary>
        public static readonly DependencyProperty GroupHeaderStyleProperty =
            DependencyProperty.Register(nameof(GroupHeaderStyle), typeof(Style), typeof(DataGridSummary));

        /// <summary>
        /// Background of each header Border; AddUnitedHeader falls back to
        /// SystemColors.ControlBrush when this is null.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty =
            DependencyProperty.Register(nameof(HeaderBackground), typeof(Brush), typeof(DataGridSummary), new PropertyMetadata(SystemColors.ControlLightBrush));

        /// <summary>
        /// Brush of the one-unit left line that separates header Borders. The drag code sets this
        /// value back when a highlight ends.
        /// </summary>
        public static readonly DependencyProperty HeaderBorderBrushProperty =
            DependencyProperty.Register(nameof(HeaderBorderBrush), typeof(Brush), typeof(DataGridSummary), new PropertyMetadata(SystemColors.ControlLightBrush));

        /// <summary>
        /// Name given to columns without a group name. With the default empty string, the header of
        /// the ungrouped columns gets an empty Tag, so it can neither start a drag nor accept a
        /// drop.
        /// </summary>
        public static readonly DependencyProperty DefaultGroupNameProperty =
            DependencyProperty.Register(nameof(DefaultGroupName), typeof(string), typeof(DataGridSummary), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Points the default style key at this type so the theme style for DataGridSummary is
        /// looked up; its template supplies PART_HeaderGrid and PART_HeaderScrollViewer.
        /// </summary>
        static DataGridSummary()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridSummary), new FrameworkPropertyMetadata(typeof(DataGridSummary)));
        }

        public DataGrid DataGrid
        {
            get => (DataGrid)GetValue(DataGridProperty);
            set => SetValue(DataGridProperty, value);
        }

        /// <summary>
        /// Static property callback that forwards the old and new grids to the instance handler.
        /// </summary>
        private static void OnDataGridChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DataGridSummary control)
                control.OnDataGridChanged(e.OldValue as DataGrid, e.NewValue as DataGrid);
        }

        /// <summary>
        /// Moves all subscriptions from the old grid to the new one. The scroll subscription is
        /// dropped first and _dataGridScrollViewer is cleared, because that scroller belongs to the
        /// old grid's visual tree. The new grid's scroller is found on its Loaded event or straight
        /// away.
        /// </summary>
        private void OnDataGridChanged(DataGrid oldValue, DataGrid newValue)
        {
            if (_dataGridScrollViewer != null && _isScrollViewerSubscribed)
            {
                // A fresh delegate for the same instance method compares equal to the one added,
                // so this removes the handler added in FindAndSubscribeToScrollViewer.
                _dataGridScrollViewer.ScrollChanged -=
                    new ScrollChangedEventHandler(OnScrollViewerScrollChanged);
                _isScrollViewerSubscribed = false;
                _dataGridScrollViewer = null;
            }

            if (oldValue != null)
            {
                oldValue.Loaded -= OnDataGridLoaded;
                oldValue.SizeChanged -= OnDataGridSizeChanged;
                oldValue.ColumnReordering -= OnDataGridColumnReordering;
                oldValue.ColumnReordered -= OnDataGridColumnReordered;
            }

            if (newValue != null)
            {
                newValue.Loaded += OnDataGridLoaded;
                newValue.SizeChanged += OnDataGridSizeChanged;
                newValue.ColumnReordering += OnDataGridColumnReordering;
                newValue.ColumnReordered += OnDataGridColumnReordered;

                // Rebuilds the headers for the new grid; it returns early if the template has not
                // been applied yet.
                Refresh();
                // A grid that is loaded already raises no Loaded for its scroll viewer to be found.
                if (newValue.IsLoaded)
                    FindAndSubscribeToScrollViewer();
            }
        }

        /// <summary>Шаблон для заголовка.</summary>
        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        /// <summary>Стиль для заголовка.</summary>
        public Style GroupHeaderStyle
        {
            get => (Style)GetValue(GroupHeaderStyleProperty);
            set => SetValue(GroupHeaderStyleProperty, value);
        }

        /// <summary>Это свойство отвечает за цвет фона заголовка при создании Border.</summary>
        public Brush HeaderBackground
        {
            get { return (Brush)GetValue(HeaderBackgroundProperty); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }

        /// <summary>Это свойство отвечает за цвет линии окружающего Border заголовка.</summary>
        public Brush HeaderBorderBrush
        {
            get { return (Brush)GetValue(HeaderBorderBrushProperty); }
            set { SetValue(HeaderBorderBrushProperty, value); }
        }

        /// <summary>Значение имён группы по умолчанию. Все не объединённые колонки войдут в группу с этим именем.</summary>
        public string DefaultGroupName
        {
            get => (string)GetValue(DefaultGroupNameProperty);
            set => SetValue(DefaultGroupNameProperty, value);
        }

        #endregion

        /// <summary>
        /// Padding for every header Border. It is set at creation and set again by
        /// TryApplyVisualEffects during a drag, so highlighting never changes it.
        /// </summary>
        private readonly Thickness BorderPaddingBase = new Thickness(5);
        
        /// <summary>
        /// Only the left edge is drawn, which gives one separator line between neighbouring
        /// headers.
        /// </summary>
        private readonly Thickness BorderThicknessBase = new Thickness(1, 0, 0, 0);
        
        /// <summary>
        /// Maps each group name to its columns in display order. ParseAttachedDataGrid rebuilds it
        /// on each Refresh, and CreateDataGridHeaders reads it.
        /// </summary>
        private Dictionary<string, List<DataGridColumn>> _groupCache = new Dictionary<string, List<DataGridColumn>>();

        /// <summary>
        /// Once the grid is loaded its template exists, so its ScrollViewer can be found, and the
        /// columns' ActualWidth values are known for the rebuild.
        /// </summary>
        private void OnDataGridLoaded(object sender, RoutedEventArgs e)
        {
            FindAndSubscribeToScrollViewer();
            Refresh();
        }

        /// <summary>
        /// A size change only alters widths, so the column definitions are resized without
        /// rebuilding the headers.
        /// </summary>
        private void OnDataGridSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateHeaderWidths();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A missing part gives null. Without PART_HeaderGrid nothing is built, while a missing
            // scroll viewer only turns off scroll following.
            _headerGrid = GetTemplateChild("PART_HeaderGrid") as Grid;
            _headerScrollViewer = GetTemplateChild("PART_HeaderScrollViewer") as ScrollViewer;

            if (_headerGrid == null) return;

            // Covers a DataGrid that was assigned before the template was applied, when Refresh
            // had returned early.
            Refresh();
        }

        private void FindAndSubscribeToScrollViewer()
        {
            if (DataGrid == null)
                return;

            // Depth-first search; the first ScrollViewer met in the grid's tree is taken as its
            // scrolling host.
            var scrollViewer = FindVisualChild<ScrollViewer>(DataGrid);
            
            // Finding the same scroller again does nothing, so repeated Loaded events add no
            // duplicate handler.
            if (scrollViewer != null && scrollViewer != _dataGridScrollViewer)
            {
                if (_dataGridScrollViewer != null && _isScrollViewerSubscribed)
                {
                    _dataGridScrollViewer.ScrollChanged -=
                        new ScrollChangedEventHandler(OnScrollViewerScrollChanged);
                    _isScrollViewerSubscribed = false;
                }

                _dataGridScrollViewer = scrollViewer;

                _dataGridScrollViewer.ScrollChanged +=
                    new ScrollChangedEventHandler(OnScrollViewerScrollChanged);
                _isScrollViewerSubscribed = true;

                // Aligns the header at once, in case the grid has already been scrolled.
                SyncScroll();
            }
        }

        private void OnScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            SyncScroll();
        }

        /// <summary>
        /// Rebuilds the header row from the grid's current columns, and the order of steps matters.
        /// The group cache must be filled before headers are created. Header creation replaces all
        /// children, so drag handlers are hooked up afterwards on the new Borders. Widths and
        /// scroll offset come last, applied to the new column definitions.
        /// </summary>
        public void Refresh()
        {
            if (DataGrid == null || _headerGrid == null)
                return;

            ParseAttachedDataGrid();
            CreateDataGridHeaders();
            SubscribeHeaderDragDrop();
            SubscribeColumnWidthChanges();
            UpdateHeaderWidths();
            SyncScroll();
        }

        private void SyncScroll()
        {
            // Only the horizontal offset is copied, and only from the grid to the header, never
            // the other way.
            if (_headerScrollViewer != null && _dataGridScrollViewer != null)
                if (_headerScrollViewer.HorizontalOffset != _dataGridScrollViewer.HorizontalOffset)
                    _headerScrollViewer.ScrollToHorizontalOffset(_dataGridScrollViewer.HorizontalOffset);
        }

        /// <summary>
        /// Groups the columns by resolved name in display order. Example: with display order X(A),
        /// Y(no name), Z(A) and DefaultGroupName "Misc", the result is A: [X, Z] and Misc: [Y].
        /// </summary>
        private void ParseAttachedDataGrid()
        {
            // Cleared first so that removed columns or renamed groups leave no stale entries.
            _groupCache.Clear();

            if (DataGrid == null || DataGrid.Columns.Count == 0)
                return;

            foreach (var column in GetOrderedColumnsByDisplayIndex())
            {
                var groupName = GetGroupName(column);

                if (!_groupCache.ContainsKey(groupName))
                    _groupCache[groupName] = new List<DataGridColumn>();

                _groupCache[groupName].Add(column);
            }
        }
        
        /// <summary>Создает заголовки групп в сетке.</summary>
        private void CreateDataGridHeaders()
        {
            if (_headerGrid == null)
                return;

            // Everything is rebuilt from scratch; the old Borders are discarded along with their
            // drag handlers.
            _headerGrid.Children.Clear();
            _headerGrid.ColumnDefinitions.Clear();

            if (DataGrid == null || DataGrid.Columns.Count == 0)
                return;

            // Offset between a column's DisplayIndex and its header grid column. It becomes 1 when
            // a row header column is added.
            var columnIndex = 0;
            
            // A matching leading column keeps the group headers aligned past the grid's row
            // headers.
            if (DataGrid.RowHeaderWidth > 0d)
            {
                var columnDefinition = new ColumnDefinition
                {
                    Width = new GridLength(DataGrid.RowHeaderWidth)
                };
                _headerGrid.ColumnDefinitions.Add(columnDefinition);
                columnIndex++;
            }
 
            // Создаем столбцы для представления группировки.

            var orderedColumns = GetOrderedColumnsByDisplayIndex();
            for (int i = 0; i < orderedColumns.Count; i++)
            {
                // Columns not yet measured report 0. A width of 1 keeps the definition in place
                // until UpdateHeaderWidths sets the real width.
                double columnWidth = orderedColumns[i].ActualWidth > 0d ? orderedColumns[i].ActualWidth : 1d;
                var columnDefinition = new ColumnDefinition
                {
                    Width = new GridLength(columnWidth)
                };
                _headerGrid.ColumnDefinitions.Add(columnDefinition);
            }
 
            // Создаем заголовки.
            
            if (_groupCache.Count > 0)
            {
                // Each group's header starts at its lowest display position and spans as many grid
                // columns as the group has columns. This matches the columns only while the group
                // is contiguous. Example: with a row header, a group whose columns have
                // DisplayIndex 2 and 3 starts at grid column 3 and spans 2.
                foreach (var group in _groupCache)
                {
                    List<int> displayIndexes = new List<int>();
                    foreach (var column in group.Value)
                    {
                        // Columns with a negative DisplayIndex are left out of both the start
                        // position and the span.
                        if (column.DisplayIndex >= 0)
                        {
                            displayIndexes.Add(columnIndex + column.DisplayIndex);
                        }
                    }

                    if (displayIndexes.Count > 0)
                    {
                        AddUnitedHeader(group.Key, displayIndexes.Min(), displayIndexes.Count);
                    }
                }
            }
            // Если объединенных групп нет, то отображаем стандартный заголовок.
            else if (DataGrid.Columns.Count > 0)
            {
                // One header named DefaultGroupName is laid across every data column after the row
                // header column.
                AddUnitedHeader(DefaultGroupName, columnIndex, DataGrid.Columns.Count);
            }
        }

        /// <summary>Создает стандартный заголовок столбца.</summary>
        /// <param name="columnIndex">Индекс столбца, в котором будет мерджиться заголовок</param>
        /// <param name="columnSpan">Количество столбцов для мерджа</param>
        private void AddUnitedHeader(string text, int columnIndex, int columnSpan)
        {
            // The Tag carries the group name; GetHeaderContainer and GetGroupName read it to tell
            // which group a click or a drop belongs to.
            var border = new Border
            {
                Tag = text,
                BorderThickness = this.BorderThicknessBase,
                BorderBrush = this.HeaderBorderBrush,
                Background = this.HeaderBackground ?? SystemColors.ControlBrush,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Padding = this.BorderPaddingBase
            };

            // With a template, the ContentPresenter gets the same Tag. A hit inside the template
            // therefore resolves to the presenter rather than the Border, and GroupHeaderStyle is
            // not applied.
            if (this.GroupHeaderTemplate != null) // Если задан шаблон, выводим его.
            {
                var contentPresenter = new ContentPresenter
                {
                    Tag = text,
                    Content = text,
                    ContentTemplate = this.GroupHeaderTemplate,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                };
                border.Child = contentPresenter;
            }
            else
            {
                // SubscribeHeaderDragDrop later sets AllowDrop on every header child, templated
                // ones included.
                border.AllowDrop = true;
                
                var textBlock = new TextBlock
                {
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                };

                // Multi-line names render as separate lines with the first line in bold. Example:
                // "Sales\r\nQ1" gives a bold "Sales", a line break and "Q1", because Trim removes
                // the trailing \r and empty lines are dropped.
                if (text.Contains("\n"))
                {
                    textBlock.TextWrapping = TextWrapping.Wrap;
                    textBlock.TextAlignment = TextAlignment.Center;
                    
                    var parts = text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (i > 0)
                            textBlock.Inlines.Add(new System.Windows.Documents.LineBreak());
                            
                        var run = new System.Windows.Documents.Run(parts[i].Trim());
                        
                        run.FontWeight = (i == 0) ? FontWeights.Bold : FontWeights.Normal; 
                        
                        textBlock.Inlines.Add(run);
                    }
                }
                else
                {
                    // A single-line name is shown as it is, without trimming.
                    textBlock.Text = text;
                    textBlock.TextTrimming = TextTrimming.None;
                }
                
                if (this.GroupHeaderStyle != null) // Назначаем стиль, если определен.
                {
                    textBlock.Style = this.GroupHeaderStyle;
                }

                border.Child = textBlock;
            }

            // Placement in the header grid; columnIndex already includes the row header offset.
            Grid.SetColumn(border, columnIndex);
            Grid.SetColumnSpan(border, columnSpan);
            _headerGrid.Children.Add(border);
        }

        /// <summary>Подписываемся на изменения ширины колонок. Этим моментом мы сможем отловить открытие и скрытие колонок.</summary>
        private void SubscribeColumnWidthChanges()
        {
            if (DataGrid == null)
                return;
            
            // Removing before adding keeps one handler per column across repeated Refresh calls,
            // so a resized column updates the header widths once.
            foreach (var column in DataGrid.Columns)
            {

                // ActualWidth has no change event of its own, so a property descriptor observes it
                // for each column.
                var actualWidthDescriptor = DependencyPropertyDescriptor.FromProperty(DataGridColumn.ActualWidthProperty, typeof(DataGridColumn));
                actualWidthDescriptor?.RemoveValueChanged(column, OnColumnWidthChanged);
                actualWidthDescriptor?.AddValueChanged(column, OnColumnWidthChanged);
            }
        }

        private void OnColumnWidthChanged(object sender, EventArgs e)
        {
            UpdateHeaderWidths();
        }

        /// <summary>Обновление сетки заголовков таблицы.</summary>
        private void UpdateHeaderWidths()
        {
            if (DataGrid == null || DataGrid.Columns.Count == 0)
                return;

            if (_headerGrid == null || _headerGrid.ColumnDefinitions.Count == 0)
                return;

            // This method only resizes existing definitions; a change in the number of columns
            // needs a Refresh to add or remove them.
            int columnIndex = 0;

            if (DataGrid.RowHeaderWidth > 0 && columnIndex < _headerGrid.ColumnDefinitions.Count)
            {
                // Uses the measured row header width and falls back to the configured
                // RowHeaderWidth before layout.
                double newEmptyColumnWidth = DataGrid.RowHeaderActualWidth > 0 ? DataGrid.RowHeaderActualWidth : DataGrid.RowHeaderWidth;
                _headerGrid.ColumnDefinitions[columnIndex].Width = new GridLength(newEmptyColumnWidth);
                columnIndex++;
            }

            if (DataGrid.Columns.Count == 0)
                return;

            var orderedColumns = GetOrderedColumnsByDisplayIndex();

            // Bounds the loop by both the grid's columns and the available definitions. Example: 4
            // columns and a row header give 5 definitions, so 4 widths are set, starting at
            // definition 1.
            var columnsCount = Math.Min(DataGrid.Columns.Count, _headerGrid.ColumnDefinitions.Count - columnIndex);
            for (int i = 0; i < columnsCount; i++)
            {
                double columnWidth = orderedColumns[i].ActualWidth;
                // A width of 0 keeps the previous width in place, such as the 1-unit placeholder
                // from CreateDataGridHeaders.
                if (columnWidth > 0)
                {
                    _headerGrid.ColumnDefinitions[columnIndex + i].Width = new GridLength(columnWidth);
                }
            }

            // Forces a new layout pass so the resized definitions reach the header Borders.
            _headerGrid.InvalidateMeasure();
            _headerGrid.InvalidateArrange();
            if (_headerScrollViewer != null)
            {
                _headerScrollViewer.InvalidateMeasure();
                _headerScrollViewer.InvalidateArrange();
            }
        }

        /// <summary>Возвращает список всех колонок упорядоченных по DisplayIndex.
        /// В предикат передается любая колонка из DataGrid.</summary>
        private List<DataGridColumn> GetOrderedColumnsByDisplayIndex(Func<DataGridColumn, bool> predicate = null)
        {
            if (predicate == null)
                predicate = x => true;

            // Dereferences DataGrid without a check, and each caller tests it for null first. The
            // predicate filters before sorting, so the result is the matching columns in display
            // order.
            return DataGrid.Columns.OfType<DataGridColumn>()
                .Where(predicate)
                .OrderBy(x => x.DisplayIndex)
                .ToList();
        }

        /// <summary>
        /// Overload for grid columns; the FrameworkElement overload below reads header Tags
        /// instead, and the argument type picks between them.
        /// </summary>
        private string GetGroupName(DataGridColumn column)
        {
            var groupName = DataGridColumnExtensions.GetGroupName(column);
            // Null and empty names both map to DefaultGroupName, so every ungrouped column joins
            // one group. A column whose explicit name equals DefaultGroupName joins that group
            // too.
            if (string.IsNullOrEmpty(groupName))
                groupName = DefaultGroupName;

            return groupName;
        }

        #region DragDrop methods, события перетаскивания.
        
        /// <summary>
        /// Distance in device-independent units the pointer must move with the button down before a
        /// drag starts.
        /// </summary>
        private const int DRAG_THRESHOLD = 5;
        
        /// <summary>
        /// Opacity of the header being dragged; the previous value is kept in
        /// _sourceOriginalOpacity.
        /// </summary>
        private const double DRAGGING_HEADER_OPACITY = 0.4;

        /// <summary>
        /// True only from the moment the threshold is crossed until DoDragDrop returns. While it is
        /// set, mouse moves and button-up are ignored, so the drag is neither restarted nor reset
        /// early.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Group and header recorded at button-down; both stay set until ResetDrag.
        /// </summary>
        private string _draggingGroupName;
        private FrameworkElement _draggingHeader;
        /// <summary>
        /// The header currently highlighted as a drop target, if any.
        /// </summary>
        private FrameworkElement _targetHeader;
        /// <summary>
        /// Button-down position in header grid coordinates, used as the origin for the threshold
        /// test.
        /// </summary>
        private Point _dragStartPoint;
        /// <summary>
        /// Snapshots taken before highlighting, so ClearDragVisuals can restore the source header.
        /// </summary>
        private double _sourceOriginalOpacity;
        private bool _sourceIsBorder;
        private Thickness _sourceOriginalBorderThickness;
        /// <summary>
        /// Thicker left edge used for highlighting both the source and the target.
        /// </summary>
        private readonly Thickness DraggingBorderThickness = new Thickness(2, 0, 0, 0);

        /// <summary>
        /// Snapshot for the target header, restored by ResetTarget when the pointer leaves or the
        /// drag ends.
        /// </summary>
        private bool _targetIsBorder;
        private Thickness _targetOriginalBorderThickness;

        /// <summary>Подписывается на события перетаскивания в сетке заголовков.</summary>
        private void SubscribeHeaderDragDrop()
        {
            if (_headerGrid == null)
                return;

            // Removing first keeps one handler per event on the header grid across repeated
            // Refresh calls. The header children are new after each rebuild, so their handlers are
            // added once each.
            UnsubscribeHeaderDragDrop();

            // PreviewMouseLeftButtonDown нужен, чтобы отловить клик по заголовку колонки, получить позицию курсора и имя группы которую будем отображать, мы её будем перетаскивать.
            _headerGrid.PreviewMouseLeftButtonDown += OnHeaderMouseLeftButtonDown;
            //PreviewMouseMove собирает данные о перемещении курсора мыши.
            _headerGrid.PreviewMouseMove += OnHeaderMouseMove;
            //PreviewMouseLeftButtonUp нужен для отмены перетаскивания, если пользователь отпустил кнопку мыши, но перетаскивание не началось.
            _headerGrid.PreviewMouseLeftButtonUp += OnHeaderMouseUp;
            
            // Drop, DragEnter, DragLeave нужны для сбора информации о событиях перетаскивания.

            foreach (var child in _headerGrid.Children)
            {
                // Every header child becomes a drop target, whether it was built from a template
                // or as a TextBlock.
                if (child is FrameworkElement element)
                {
                    element.AllowDrop = true;
                    element.Drop += OnHeaderDrop;
                    element.DragEnter += OnHeaderDragEnter;
                    element.DragLeave += OnHeaderDragLeave;
                }
            }
        }

        /// <summary>Отписывается событий перетаскивания в сетке заголовков.</summary>
        private void UnsubscribeHeaderDragDrop()
        {
            if (_headerGrid == null)
                return;

            _headerGrid.PreviewMouseLeftButtonDown -= OnHeaderMouseLeftButtonDown;
            _headerGrid.PreviewMouseMove -= OnHeaderMouseMove;
            _headerGrid.PreviewMouseLeftButtonUp -= OnHeaderMouseUp;
            
            foreach (var child in _headerGrid.Children)
            {
                if (child is FrameworkElement element)
                {
                    element.Drop -= OnHeaderDrop;
                    element.DragEnter -= OnHeaderDragEnter;
                    element.DragLeave -= OnHeaderDragLeave;
                }
            }
        }

        /// <summary>
        /// Starts tracking a possible drag. It finds the header under the pointer and, if that
        /// header names a group, records the group, the header and the start point, and takes
        /// snapshots of the header's opacity and border thickness for restoring later.
        /// </summary>
        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point position = e.GetPosition(_headerGrid);
            // Hit testing returns the innermost visual, often the TextBlock or an element of the
            // template, so GetHeaderContainer climbs to the tagged header.
            HitTestResult result = VisualTreeHelper.HitTest(_headerGrid, position);
            if (result == null)
                return;

            FrameworkElement element = result.VisualHit as FrameworkElement;
            FrameworkElement container = GetHeaderContainer(element);


            string groupName = GetGroupName(container);
            if (!string.IsNullOrEmpty(groupName))
            {
                // Restores any visuals left from an earlier press before the new header is
                // recorded.
                ClearDragVisuals();

                _draggingGroupName = groupName;
                _draggingHeader = container;
                _dragStartPoint = position;
                _isDragging = false;

                if (_draggingHeader != null)
                {
                    _sourceOriginalOpacity = _draggingHeader.Opacity;
                    if (_draggingHeader is Border border)
                    {
                        _sourceIsBorder = true;
                        _sourceOriginalBorderThickness = border.BorderThickness;
                    }
                    else
                    {
                        _sourceIsBorder = false;
                    }
                }

                // Marking the preview event handled stops the matching bubbling event from
                // reaching the header children.
                e.Handled = true;
            }
        }

        private void OnHeaderMouseMove(object sender, MouseEventArgs e)
        {
            // Moves without a recorded press are ignored.
            if (_draggingHeader == null || _draggingGroupName == null)
                return;

            // No second drag starts while DoDragDrop is running.
            if (_isDragging)
                return;

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // HandleMouseDrag may start DoDragDrop, which does not return until the drag ends.
                HandleMouseDrag(e.GetPosition(_headerGrid));
            }
        }

        private void OnHeaderMouseUp(object sender, MouseButtonEventArgs e)
        {
            // During a real drag, HandleMouseDrag cleans up after DoDragDrop returns.
            // Resetting here as well would clear the state too early.
            if (_isDragging)
                return;

            // A press released without crossing the threshold ends here: visuals are restored
            // first, then the recorded press is dropped.
            ClearDragVisuals();
            ResetDrag();
        }

        /// <summary>
        /// Runs on the header that receives the drop, while DoDragDrop is still running. It
        /// resolves the source and target groups and gives up, with visuals cleared, when either is
        /// missing or empty or both are the same. Otherwise it swaps the two groups and rebuilds
        /// the header row.
        /// </summary>
        private void OnHeaderDrop(object sender, DragEventArgs e)
        {
            var element = sender as FrameworkElement;
            if (element == null || _draggingHeader == null)
            {
                ClearDragVisuals();
                return;
            }

            var targetContainer = GetHeaderContainer(element);
            // Dropping a header onto itself changes nothing.
            if (targetContainer == null || targetContainer == _draggingHeader)
            {
                ClearDragVisuals();
                return;
            }

            // The source group comes from the drag data, not from _draggingGroupName. Both are set
            // from the same value in HandleMouseDrag.
            var sourceName = e.Data.GetData(DataGridColumnExtensions.GroupNameProperty.Name).ToString();

            if (string.IsNullOrEmpty(sourceName))
            {
                ClearDragVisuals();
                return;
            }

            string sourceGroupName = sourceName;
            string targetGroupName = GetGroupName(targetContainer);

            if (string.IsNullOrEmpty(targetGroupName) || targetGroupName == sourceGroupName)
            {
                ClearDragVisuals();
                return;
            }

            // Both groups must still have columns in the grid; otherwise nothing is swapped.
            var sourceColumns = GetGroupedColumns(sourceGroupName);
            var targetColumns = GetGroupedColumns(targetGroupName);

            if (sourceColumns.Count == 0 || targetColumns.Count == 0)
            {
                ClearDragVisuals();
                return;
            }

            SwapGroups(sourceColumns, targetColumns);

            // Visuals are restored while _draggingHeader is still set, before Refresh replaces the
            // Borders and ResetDrag clears the drag state. The cleanup in HandleMouseDrag then
            // finds nothing left to undo.
            ClearDragVisuals();
            Refresh();
            ResetDrag();

            e.Handled = true;
        }

        /// <summary>
        /// Highlights the header the pointer enters, unless it is the dragged header itself.
        /// </summary>
        private void OnHeaderDragEnter(object sender, DragEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            FrameworkElement container = GetHeaderContainer(element);

            if (container != null && container != _draggingHeader)
            {
                _targetHeader = container;
                ApplyTargetDragVisual(_targetHeader);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Removes the highlight only when the pointer leaves the header that holds it; leaving any
        /// other element keeps the highlight.
        /// </summary>
        private void OnHeaderDragLeave(object sender, DragEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            FrameworkElement container = GetHeaderContainer(element);

            if (container != null && container == _targetHeader)
            {
                if (_targetIsBorder)
                {
                    ResetTarget();
                }
                _targetHeader = null;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Restores the source and target visuals and forgets the target, but keeps the drag state.
        /// Callers run ResetDrag after this, because restoring the source needs _draggingHeader.
        /// </summary>
        private void ClearDragVisuals()
        {
            if (_draggingHeader != null)
            {
                _draggingHeader.Opacity = _sourceOriginalOpacity;
                if (_sourceIsBorder)
                {
                    ResetSource();
                }
            }

            // The source was restored above, so it is skipped when it is also the target.
            if (_targetHeader != null && _targetHeader != _draggingHeader)
            {
                if (_targetIsBorder)
                    ResetTarget();
            }

            _targetHeader = null;
        }

        /// <summary>
        /// The brush comes from the current value of HeaderBorderBrush; only the thickness comes
        /// from the snapshot.
        /// </summary>
        private void ResetTarget()
        {
            if (_targetHeader is Border border)
            {
                border.BorderBrush = this.HeaderBorderBrush;
                border.BorderThickness = _targetOriginalBorderThickness;
            }
        }

        private void ResetSource()
        {
            if (_draggingHeader is Border border)
            {
                border.BorderBrush = this.HeaderBorderBrush;
                border.BorderThickness = _sourceOriginalBorderThickness;
            }
        }

        /// <summary>
        /// Clears only the drag state; visuals must be restored first with ClearDragVisuals.
        /// </summary>
        private void ResetDrag()
        {
            _draggingGroupName = null;
            _draggingHeader = null;
            _targetHeader = null;
            _isDragging = false;
        }
        
        /// <summary>
        /// Highlights a drop target. A non-Border target gets no highlight and leaves
        /// _targetIsBorder false, so nothing is undone for it later.
        /// </summary>
        private void ApplyTargetDragVisual(FrameworkElement element)
        {
            if (element == null || element == _draggingHeader)
                return;

            _targetIsBorder = false;
            // Read before TryApplyVisualEffects sets the drag thickness, for ResetTarget to put back.
            var originalThickness = (element as Border)?.BorderThickness ?? default;

            if (TryApplyVisualEffects(element, out var border))
            {
                _targetIsBorder = true;
                _targetOriginalBorderThickness = originalThickness;
            }
        }

        /// <summary>
        /// Marks the dragged header. A Border gets the highlight edge, with its thickness and
        /// opacity saved first, and any element is dimmed to DRAGGING_HEADER_OPACITY.
        /// </summary>
        private void ApplySourceDragVisual(FrameworkElement element)
        {
            if (element == null)
                return;

            _sourceIsBorder = false;
            // Read before TryApplyVisualEffects sets the drag thickness, for ResetSource to put back.
            var originalThickness = (element as Border)?.BorderThickness ?? default;

            if (TryApplyVisualEffects(element, out var border))
            {
                _sourceIsBorder = true;
                // The opacity is read here, before it is lowered below.
                _sourceOriginalOpacity = border.Opacity;
                _sourceOriginalBorderThickness = originalThickness;
            }

            element.Opacity = DRAGGING_HEADER_OPACITY;
        }

        /// <summary>
        /// Applies the highlight brush, the thicker left edge and the base padding when the element
        /// is a Border, and reports whether it was one.
        /// </summary>
        private bool TryApplyVisualEffects(FrameworkElement element, out Border border)
        {
            border = element as Border;

            if (border == null)
                return false;

            border.BorderBrush = SystemColors.HighlightBrush;
            border.BorderThickness = DraggingBorderThickness;
            border.Padding = BorderPaddingBase;

            return true;
        }

        /// <summary>
        /// Starts the drag once the pointer is DRAG_THRESHOLD or more from the press point.
        /// Example: for a press at (10,10), the point (13,13) is about 4.24 away, so nothing
        /// happens; (13,14) is exactly 5 away, so the drag begins.
        /// </summary>
        private void HandleMouseDrag(Point position)
        {
            if ((position - _dragStartPoint).Length < DRAG_THRESHOLD)
                return;

            // Set before DoDragDrop so that mouse events raised during the drag do not reset or
            // restart it.
            _isDragging = true;
            ApplySourceDragVisual(_draggingHeader);

            // The group name travels in the drag data under the attached property's name, which is
            // the same key OnHeaderDrop reads.
            var data = new DataObject(DataGridColumnExtensions.GroupNameProperty.Name, _draggingGroupName);
            // DoDragDrop blocks until the drop completes or is cancelled, so the cleanup below
            // runs once the drag is over, whatever its outcome.
            DragDrop.DoDragDrop(_draggingHeader, data, DragDropEffects.Move);

            ClearDragVisuals();
            ResetDrag();
        }

        /// <summary>Возвращает контейнер заголовка для элемента.</summary>
        private FrameworkElement GetHeaderContainer(FrameworkElement element)
        {
            if (element == null)
                return null;

            // An element with a non-empty Tag is itself a header container; otherwise the first
            // tagged ancestor below _headerGrid is used.
            if (element.Tag != null && !string.IsNullOrEmpty(element.Tag.ToString()))
                return element;

            DependencyObject parent = VisualTreeHelper.GetParent(element);
            while (parent != null && parent != _headerGrid)
            {
                var parentElement = parent as FrameworkElement;
                if (parentElement != null && parentElement.Tag != null && !string.IsNullOrEmpty(parentElement.Tag.ToString()))
                    return parentElement;

                parent = VisualTreeHelper.GetParent(parent);
            }

            // With no tagged ancestor the element itself is returned, so callers still rely on the
            // name check that follows.
            return element;
        }

        /// <summary>Возвращает имя группы для элемента.</summary>
        private string GetGroupName(FrameworkElement element)
        {
            if (element == null)
                return null;

            // Any non-null Tag is returned, even an empty one, and callers then treat the empty
            // name as no group.
            if (element.Tag != null)
                return element.Tag.ToString();

            DependencyObject parent = VisualTreeHelper.GetParent(element);
            while (parent != null && parent != _headerGrid)
            {
                var parentElement = parent as FrameworkElement;
                if (parentElement != null && parentElement.Tag != null && !string.IsNullOrEmpty(parentElement.Tag.ToString()))
                    return parentElement.Tag.ToString();

                parent = VisualTreeHelper.GetParent(parent);
            }

            // Fallback for an untagged Border: the name is read from its ContentPresenter's Tag or
            // content, or else from a TextBlock's text.
            Border border = element as Border;
            if (border != null)
            {
                var contentPresenter = FindVisualChild<ContentPresenter>(border);
                if (contentPresenter != null)
                {
                    if (contentPresenter.Tag != null)
                        return contentPresenter.Tag.ToString();

                    if (contentPresenter.Content != null)
                        return contentPresenter.Content.ToString();
                }

                var textBlock = FindVisualChild<TextBlock>(border);
                if (textBlock != null && !string.IsNullOrEmpty(textBlock.Text))
                    return textBlock.Text;
            }

            return null;
        }

        /// <summary>Возвращает список колонок для указанной группы.</summary>
        private List<DataGridColumn> GetGroupedColumns(string groupName)
        {
            // Returns the columns whose resolved name matches, in display order. An empty name
            // gives an empty list, even though ungrouped columns resolve to an empty
            // DefaultGroupName by default.
            if (DataGrid == null || string.IsNullOrEmpty(groupName))
                return new List<DataGridColumn>();
            
            return GetOrderedColumnsByDisplayIndex(c => GetGroupName(c) == groupName);
        }

        /// <summary>Обменивает порядок двух групп колонок.</summary>
        /// <param name="sourceColumns">Колонки источника</param>
        /// <param name="targetColumns">Колонки назначения</param>
        private void SwapGroups(List<DataGridColumn> sourceColumns, List<DataGridColumn> targetColumns)
        {
            if (DataGrid == null)
                return;
            
            if (sourceColumns == null || sourceColumns.Count <= 0)
                return;

            if (targetColumns == null || targetColumns.Count <= 0)
                return;
            
            // Equal start positions mean both lists hold the same group, so there is nothing to
            // swap.
            if (sourceColumns.Min(c => c.DisplayIndex) == targetColumns.Min(c => c.DisplayIndex))
                return;
 
            // Получаем текущий порядок групп.
            
            var orderedColumns = GetOrderedColumnsByDisplayIndex();

            // Group names in the order their runs appear; with contiguous groups each name appears
            // once.
            var groupOrder = new List<string>();
            
            string lastGroup = null;
            foreach (var c in orderedColumns)
            {
                var currentGroup = GetGroupName(c);
                if (lastGroup != currentGroup)
                {
                    groupOrder.Add(currentGroup);
                    lastGroup = currentGroup;
                }
            }
 
            // Меняем местами названия групп.
            string sourceGroup = sourceColumns.First().GetValue(DataGridColumnExtensions.GroupNameProperty)?.ToString() ?? DefaultGroupName;
            string targetGroup = targetColumns.First().GetValue(DataGridColumnExtensions.GroupNameProperty)?.ToString() ?? DefaultGroupName;
 
            // Above, only a null attached value falls back to DefaultGroupName. If either name is
            // not in groupOrder, the swap is abandoned.
            int sourceIndex = groupOrder.IndexOf(sourceGroup);
            int targetIndex = groupOrder.IndexOf(targetGroup);
 
            if (sourceIndex == -1 || targetIndex == -1)
                return;
 
            // Only the two groups change places, and any groups between them keep their positions.
            // Example: order A,B,C with C dropped on A becomes C,B,A.
            string temp = groupOrder[sourceIndex];
            groupOrder[sourceIndex] = groupOrder[targetIndex];
            groupOrder[targetIndex] = temp;
 
            // Переназначаем DisplayIndex колонкам.
            var allNewColumns = new List<DataGridColumn>();
            // Joins each group's columns in the new group order and keeps their order within each
            // group. Example: with A of 2 columns, B of 1 and C of 2, the order C,B,A gives C the
            // indexes 0 and 1, B the index 2, and A the indexes 3 and 4.
            foreach (var group in groupOrder)
            {
                var cols = GetGroupedColumns(group);
                allNewColumns.AddRange(cols.OrderBy(x => x.DisplayIndex));
            }
 
            // Assigning in ascending order keeps already placed columns fixed. Moving a column to
            // index i shifts only the columns between i and its old position, and all of those are
            // still unplaced.
            for (int i = 0; i < allNewColumns.Count && i < DataGrid.Columns.Count; i++)
            {
                allNewColumns[i].DisplayIndex = i; // Меняем индекс отображаемой колонки в DataGrid.
            }
        }
        
        #endregion

        /// <summary>Ищет первый визуальный контрол определенного типа.</summary>
        private T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            // Pre-order depth-first search: each child is tested before its subtree, the first
            // match in that order is returned, and null is returned when there is none.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T tChild)
                    return tChild;

                T result = FindVisualChild<T>(child);
                if (result != null)
                    return result;
            }

            return null;
        }
    }
}
