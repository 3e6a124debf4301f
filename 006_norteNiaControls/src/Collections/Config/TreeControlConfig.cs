using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Collections.Config
{
    /// <summary>
    /// Конфигурация контрола Tree
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Controls/TreeControlConfig.xml")]
    public class TreeControlConfig : Config<TreeControlConfig>
    {
        #region Поля
        #region string DeleteConfimationScriptPattern 
        /// <summary>
        /// Паттерн для запроса подтверждения при запросе удаления
        /// трех параметров и формат:
        /// javascript:if (!deleteConfirmation('{0}', '{1}', '{2}')) return;
        /// </summary>
        public string DeleteConfimationScriptPattern = "javascript:if (!deleteConfirmation('{0}', '{1}', '{2}')) return;";
        #endregion

        #region string TreeInitializationScriptPattern
        /// <summary>
        /// Скрипт инициализации объекта дерева
        /// Формат {0} - Seperator
        /// {1} - namingPrefix
        /// {2} - titlePrefix
        /// {3} - rowSuffix
        /// {4} - stateSuffix
        /// {5} - expanderSuffix
        /// {6} - parentControlSuffix
        /// {7} - checkControlPrefix
        /// {8} - itemsToDeleteName
        /// {9} - checkAllName
        /// {10} - itemsToDeleteDelimiter
        /// {11} - expanderClass
        /// {12} - selectChildCheckboxes
        /// {13} - disableChildCheckboxes
        /// {14} - treeIdentity
        /// </summary>
        public string TreeInitializationScriptPattern =
            @"treeConstants = {{{0}
                                                       namingPrefix : '{1}',{0}
                    titlePrefix: '{2}',{0}
                    rowSuffix: '{3}',{0}
                    stateSuffix: '{4}',{0}
                    expanderSuffix: '{5}',{0}
                    parentControlSuffix: '{6}',{0}
                    checkControlPrefix: '{7}',{0}
                    itemsToDeleteName: '{8}',{0}
                    checkAllName: '{9}',{0}
                    itemsToDeleteDelimiter: '{10}',{0}
                    expanderClass : '{11}',{0}
                    selectChildCheckboxes : {12},{0}
                    disableChildCheckboxes : {13}{0}
                    }}{0}
                    {14} = new norteNia.Controls.Tree(treeConstants);";
        #endregion

        #region string TreeExpandScriptPattern
        ///<summary>
        /// Формат метода в js объекта Tree.
        ///</summary>
        public string TreeExpandScriptPattern = "javascript: {0}.toggleChildren({1});";
        #endregion
        #region string TreeCheckItemScriptPattern
        ///<summary>
        /// Формат метода в js объекта Tree.
        ///</summary>
        public string TreeCheckItemScriptPattern = "javascript: {0}.check({1});";
        #endregion
        #region string TreeCheckAllScriptPattern
        ///<summary>
        /// Формат метода в js объекта Tree.
        ///</summary>
        public string TreeCheckAllScriptPattern = "javascript: {0}.checkAll();";
        #endregion

        #region string ItemsToDelete
        /// <summary>
        /// Префикс именовпния ссылок в коллекции для последующего
        /// удаления удаления
        /// </summary>
        public string ItemsToDelete = "ITD";
        #endregion
        #region string ItemTitle
        /// <summary>
        /// Префикс имени
        /// </summary>
        public string ItemTitle = "IT";
        #endregion
        #region string CheckAll
        /// <summary>
        /// Префикс имени для имени контрола отвечающего за 
        /// выбор всех ссылок!
        /// </summary>
        public string CheckAll = "CA";
        #endregion
        #region string SelectedItemsPrefix
        /// <summary>
        /// Префикс имени ссылок для их выбора после
        /// редиректа на страницу ввода данных для объекта
        /// связанного со ссылкой
        /// </summary>
        public string SelectedItemsPrefix = "SI";
        #endregion
        #region string ItemsToDeleteDelimeter
        /// <summary>
        /// Разделитель id для удаления;
        /// </summary>
        public string ItemsToDeleteDelimeter = "$_$";
        #endregion
        #region string TitlePrefix
        /// <summary>
        /// Префикс идентификтора id для title
        /// </summary>
        public string TitlePrefix = "tr_";
        #endregion
        #region string RowSuffix
        /// <summary>
        /// Suffix for the id of a node's table row. It reaches the client script as rowSuffix
        /// through TreeInitializationScriptPattern, so any value set in the XML file must match on
        /// both sides. It is placed straight into a single-quoted script literal, so it must not
        /// contain a quote or a backslash.
        /// </summary>
        public string RowSuffix = "r_";
        #endregion
        #region string StateSuffix
        /// <summary>
        /// Suffix for the element that keeps a node's expanded or collapsed state. It is passed to
        /// the script as stateSuffix and is subject to the same quoting rule as RowSuffix.
        /// </summary>
        public string StateSuffix = "node_state_";
        #endregion
        #region string ExpanderSuffix
        /// <summary>
        /// Префикс для разворачивания ноды
        /// </summary>
        public string ExpanderSuffix = "a_";
        #endregion
        #region string ParentControlSuffix
        /// <summary>
        /// Префикс для id parrentid;
        /// </summary>
        public string ParentControlSuffix = "parentId_";
        #endregion
        #region string CheckControlSuffix
        /// <summary>
        /// Суфикс для имени скрытого контрола хранящего список выбранных
        /// домен строке;
        /// </summary>
        public string CheckControlSuffix = "SelectedItems";
        #endregion
        #region string TreeViewNodeProperty
        /// <summary>
        /// Имя свойства объекта привязанного к ноде
        /// </summary>
        public string TreeViewNodeProperty = "NodeProperty";
        #endregion
        #region string TreeObjectSuffix
        /// <summary>
        /// Суфикс имени обекта скрипта
        /// </summary>
        public string TreeObjectSuffix = "tree";
        #endregion
        #region string ActiveItemViewStateKey
        /// <summary>
        /// Ключ для записи id активного элемента дерева в viewstate
        /// </summary>
        public string ActiveItemViewStateKey = "ActiveItem";
        #endregion
        #region string TreeModelSessionKey
        /// <summary>
        /// Ключ для помещения в сессию объекта представляющего 
        /// коллекцию данных для дерева
        /// </summary>
        public string TreeModelSessionKey = "tree";
        #endregion
        #region string ConditionSessionKey
        /// <summary>
        /// Ключ для помещения в сессию фильтра для данных
        /// </summary>
        public string ConditionSessionKey = "Condition";
        #endregion
        #region string SortExpressionSessionKey
        /// <summary>
        /// Ключ для помещения в сессию выражения для сортировки
        /// </summary>
        public string SortExpressionSessionKey = "Sort";
        #endregion
        #region string OrderSessionKey
        /// <summary>
        /// Ключ для помещения в сессию порядка сортировки данных
        /// </summary>
        public string OrderSessionKey = "Order";
        #endregion
        #region string SortSessionKey
        /// <summary>
        /// Ключ для помещения в сессию поля сортировки
        /// </summary>
        public string SortSessionKey = "Sort";
        #endregion
        #region string ItemClickAction
        /// <summary>
        /// Наименование события ItemClick"
        /// </summary>
        public string ItemClickAction = "ItemClick";
        #endregion
        #region string IDActionParam
        /// <summary>
        /// Имя параметра id
        /// </summary>
        public string IDActionParam = "id";
        #endregion
        #region string ItemClickActionTemplate
        /// <summary>
        /// Шаблон для остальных ссылок отображаемых для ноды константная часть
        /// </summary>
        public string ItemClickActionTemplate = "click{0}";
        #endregion
        #region string ItemClickActionPattern
        /// <summary>
        /// Шаблон для обработки ссылки для элемента дерева
        /// группа id захватывает идентификатор элемента
        /// </summary>
        public string ItemClickActionPattern = @"click(?<id>\d+)";
        #endregion
        #region string EditActionTemplate
        /// <summary>
        /// Шаблон для остальных ссылок отображаемых для ноды константная часть
        /// </summary>
        public string EditActionTemplate = "edit{0}";
        #endregion
        #region string EditActionPattern
        /// <summary>
        /// Шаблон для обработки ссылки для элемента дерева
        /// группа id захватывает идентификатор элемента
        /// </summary>
        public string EditActionPattern = @"edit(?<id>\d+)";
        #endregion
        #region string DeleteActionTemplate
        /// <summary>
        /// Шаблон для остальных ссылок отображаемых для ноды константная часть
        /// </summary>
        public string DeleteActionTemplate = "delete{0}";
        #endregion
        #region string DeleteActionPattern
        /// <summary>
        /// Шаблон для обработки ссылки для элемента дерева
        /// группа id захватывает идентификатор элемента
        /// </summary>
        public string DeleteActionPattern = @"delete(?<id>\d+)";
        #endregion
        #region string EditActionIDKey
        /// <summary>
        /// Имя параметра id
        /// </summary>
        public string EditActionIDKey = "id";
        #endregion
        #region string NodeCssClass 
        /// <summary>
        /// CSS class for a node cell. The value is emitted as a class name, so a space in it yields
        /// two classes.
        /// </summary>
        public string NodeCssClass = "node";
        #endregion
        #region string NodeImageCssClass
        /// <summary>
        /// CSS class for the image shown inside a node.
        /// </summary>
        public string NodeImageCssClass = "nodeImage";
        #endregion
        #region string ExpandNodeText
        /// <summary>
        /// Text for the control that expands a node. It is a default that the XML configuration can
        /// replace, for example with a localized string.
        /// </summary>
        public string ExpandNodeText = "Expand";
        #endregion
        #region string CollapseNodeText
        /// <summary>
        /// Text for the control that collapses a node. It is paired with ExpandNodeText.
        /// </summary>
        public string CollapseNodeText = "Collapse";
        #endregion
        #region string ActionColumnsHeader
        /// <summary>
        /// Header text above the action columns. By default it is empty, so that header starts out
        /// without a caption.
        /// </summary>
        public string ActionColumnsHeader = "";
        #endregion
        #region string ActionColumnsHeaderCssClass
        /// <summary>
        /// CSS class for the header cell of the action columns. It shares the "additional" class
        /// with ActionsColumnCssClass, so one style rule can target both.
        /// </summary>
        public string ActionColumnsHeaderCssClass = "additional";
        #endregion
        #region string ActionsColumnCssClass
        /// <summary>
        /// Holds three space-separated classes: "buttons", "nowrap" and "additional". They all
        /// apply to the action cells at once.
        /// </summary>
        public string ActionsColumnCssClass = "buttons nowrap additional";
        #endregion
        #region string FirstDepthRowCssClass
        /// <summary>
        /// CSS класс для tr дочерних tr таблицы дерева
        /// </summary>
        public string FirstDepthRowCssClass = "row";
        #endregion
        #region string RowCssClass
        /// <summary>
        /// CSS класс для tr дочерних tr таблицы дерева
        /// </summary>
        public string RowCssClass = "rowsub";
        #endregion
        #region RowMouseOverCssClass
        /// <summary>
        /// CSS class given to a row while the pointer is over it.
        /// </summary>
        public string RowMouseOverCssClass = "highlight";
        #endregion
        #region NullColumnCssClass
        /// <summary>
        /// CSS class for a column cell that has no value.
        /// </summary>
        public string NullColumnCssClass = "null";
        #endregion
        #region string CheckBoxColumnCssClass
        /// <summary>
        /// CSS класс для td столбца с чекбоксами
        /// </summary>
        public string CheckBoxColumnCssClass = "checks";
        #endregion
        #region string ExpanderCssClass
        /// <summary>
        /// CSS класс для td столбца с экспандером
        /// </summary>
        public string ExpanderCssClass = "expand";
        #endregion
        #region string TreeCssClass
        /// <summary>
        /// CSS class of the tree's outer table.
        /// </summary>
        public string TreeCssClass = "sitemap-tree";
        #endregion
        #region string HeaderCssClass
        /// <summary>
        /// CSS class for the header row of the tree table.
        /// </summary>
        public string HeaderCssClass = "row0";
        #endregion
        #region string TextCssClass
        /// <summary>
        /// CSS class for the text of a node.
        /// </summary>
        public string TextCssClass = "txt";
        #endregion
        #region IndentCellClass
        /// <summary>
        /// CSS class for an indent cell that continues a branch line down to a deeper level.
        /// </summary>
        public string IndentCellClass = "subitem-continue";
        #endregion
        #region IndentGuideClass
        /// <summary>
        /// CSS class for the guide line drawn inside indent cells.
        /// </summary>
        public string IndentGuideClass = "indent-guide";
        #endregion
        #region ExpanderCellClass
        /// <summary>
        /// CSS class for the cell that holds the expander.
        /// </summary>
        public string ExpanderCellClass = "expander";
        #endregion
        #region DisabledExpanderClass
        /// <summary>
        /// CSS class for an expander that cannot be used.
        /// </summary>
        public string DisabledExpanderClass = "expand-disabled";
        #endregion
        #region DelimiterClass
        /// <summary>
        /// CSS class for delimiter elements.
        /// </summary>
        public string DelimiterClass = "delimiter";
        #endregion
        #region SpacerImageUrl
        /// <summary>
        /// Spacer image path. Unlike the tree icons below, it starts under "admin/" rather than
        /// "Files/".
        /// </summary>
        public string SpacerImageUrl = "admin/files/images/spacer.gif";
        #endregion
        #region TreeJoinBottomIconUrl
        /// <summary>
        /// Connector icon for the last child of a branch. The tree icon paths below are all
        /// relative and share the directory "Files/images/controls/tree/".
        /// </summary>
        public string TreeJoinBottomIconUrl = "Files/images/controls/tree/joinbottom.gif";
        #endregion
        #region TreeJoinIconUrl
        /// <summary>
        /// Connector icon for a child that has siblings after it.
        /// </summary>
        public string TreeJoinIconUrl = "Files/images/controls/tree/join.gif";
        #endregion
        #region TreeJoinTopIconUrl
        /// <summary>
        /// Connector icon for the first item.
        /// </summary>
        public string TreeJoinTopIconUrl = "Files/images/controls/tree/jointop.gif";
        #endregion
        #region TreeHorizontalLineIconUrl
        /// <summary>
        /// Horizontal line icon.
        /// </summary>
        public string TreeHorizontalLineIconUrl = "Files/images/controls/tree/hline.gif";
        #endregion
        #region TreeLineIconUrl
        /// <summary>
        /// Vertical line icon, drawn where a branch continues past a deeper level.
        /// </summary>
        public string TreeLineIconUrl = "Files/images/controls/tree/line.gif";
        #endregion
        #region TreeMinusBottomIconUrl
        /// <summary>
        /// Icon for an expanded node that is the last child.
        /// </summary>
        public string TreeMinusBottomIconUrl = "Files/images/controls/tree/minusbottom.gif";
        #endregion
        #region TreeMinusIconUrl
        /// <summary>
        /// Icon for an expanded node that has siblings after it.
        /// </summary>
        public string TreeMinusIconUrl = "Files/images/controls/tree/minus.gif";
        #endregion
        #region TreeMinusOnlyIconUrl
        /// <summary>
        /// Icon for an expanded node that has no connecting lines.
        /// </summary>
        public string TreeMinusOnlyIconUrl = "Files/images/controls/tree/minusonly.gif";
        #endregion
        #region TreeMinusTopIconUrl
        /// <summary>
        /// Icon for an expanded node in the top position.
        /// </summary>
        public string TreeMinusTopIconUrl = "Files/images/controls/tree/minustop.gif";
        #endregion
        #region TreePlusBottomIconUrl
        /// <summary>
        /// Icon for a collapsed node that is the last child. Each plus icon matches a minus icon
        /// with the same position suffix: Bottom, none, Only or Top.
        /// </summary>
        public string TreePlusBottomIconUrl = "Files/images/controls/tree/plusbottom.gif";
        #endregion
        #region TreePlusIconUrl
        /// <summary>
        /// Icon for a collapsed node that has siblings after it.
        /// </summary>
        public string TreePlusIconUrl = "Files/images/controls/tree/plus.gif";
        #endregion
        #region TreePlusOnlyIconUrl
        /// <summary>
        /// Icon for a collapsed node that has no connecting lines.
        /// </summary>
        public string TreePlusOnlyIconUrl = "Files/images/controls/tree/plusonly.gif";
        #endregion
        #region TreePlusTopIconUrl
        /// <summary>
        /// Icon for a collapsed node in the top position.
        /// </summary>
        public string TreePlusTopIconUrl = "Files/images/controls/tree/plustop.gif";
        #endregion
        #region string ParentListLevelPrefix
        /// <summary>
        /// Префикс отображаемый перед первой ссылкой для выбора
        /// родительского объекта для объекта при редактировании
        /// </summary>
        public string ParentListLevelPrefix = "└─\u00A0";
        #endregion
        #region string ParentListLevelPadding
        /// <summary>
        /// Уровень отступа при отображении вложенности для ссылок для
        /// выбора родительского объкта для объекта при редактировании
        /// </summary>
        public string ParentListLevelPadding = "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0";
        #endregion
        #endregion
    }
}
