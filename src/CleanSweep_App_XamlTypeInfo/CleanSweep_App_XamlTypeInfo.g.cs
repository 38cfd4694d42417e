#pragma warning disable 1591

namespace CleanSweep.App.CleanSweep_App_XamlTypeInfo
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2607")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class XamlTypeInfoProvider
    {
        private string[] _typeNameTable = null;
        private global::System.Type[] _typeTable = null;
        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> _otherProviders;
        private global::System.Collections.Generic.Dictionary<string, global::Microsoft.UI.Xaml.Markup.IXamlType> _xamlTypeCacheByName = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.UI.Xaml.Markup.IXamlType>();
        private global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.UI.Xaml.Markup.IXamlType> _xamlTypeCacheByType = new global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.UI.Xaml.Markup.IXamlType>();
        private global::System.Collections.Generic.Dictionary<string, global::Microsoft.UI.Xaml.Markup.IXamlMember> _xamlMembers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.UI.Xaml.Markup.IXamlMember>();

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlTypeByType(global::System.Type type)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType;
            lock(_xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByType.TryGetValue(type, out xamlType))
                {
                    return xamlType;
                }
                int typeIndex = LookupTypeIndexByType(type);
                if (typeIndex != -1)
                {
                    xamlType = CreateXamlType(typeIndex);
                }
                if (xamlType == null || ((xamlType as global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)?.IsReturnTypeStub == true && (xamlType as global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)?.IsLocalType == false))
                {
                    global::Microsoft.UI.Xaml.Markup.IXamlType foundXamlType = CheckOtherMetadataProvidersForType(type);
                    if (foundXamlType != null)
                    {
                        if(foundXamlType.IsConstructible || xamlType == null) {
                            xamlType = foundXamlType;
                        }
                    }
                }
                if (xamlType != null)
                {
                    _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                    _xamlTypeCacheByType.Add(xamlType.UnderlyingType, xamlType);
                }
            }
            return xamlType;
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlTypeByName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }

            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType;
            lock(_xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByName.TryGetValue(typeName, out xamlType))
                {
                    return xamlType;
                }
                int typeIndex = LookupTypeIndexByName(typeName);
                if (typeIndex != -1)
                {
                    xamlType = CreateXamlType(typeIndex);
                }
                if (xamlType == null || ((xamlType as global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)?.IsReturnTypeStub == true && (xamlType as global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)?.IsLocalType == false))
                {
                    global::Microsoft.UI.Xaml.Markup.IXamlType foundXamlType = CheckOtherMetadataProvidersForName(typeName);
                    if (foundXamlType != null)
                    {
                        if(foundXamlType.IsConstructible || xamlType == null) {
                            xamlType = foundXamlType;
                        }
                    }
                }
                if (xamlType != null)
                {
                    _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                    _xamlTypeCacheByType.Add(xamlType.UnderlyingType, xamlType);
                }
            }
            return xamlType;
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlMember GetMemberByLongName(string longMemberName)
        {
            if (string.IsNullOrEmpty(longMemberName))
            {
                return null;
            }

            global::Microsoft.UI.Xaml.Markup.IXamlMember xamlMember;
            lock(_xamlMembers)
            {
                if (_xamlMembers.TryGetValue(longMemberName, out xamlMember))
                {
                    return xamlMember;
                }

                xamlMember = CreateXamlMember(longMemberName);
                if (xamlMember != null)
                {
                    _xamlMembers.Add(longMemberName, xamlMember);
                }
            }
            return xamlMember;
        }

        private void InitTypeTables()
        {
            _typeNameTable = new string[72];
            _typeNameTable[0] = "Microsoft.UI.Xaml.Controls.XamlControlsResources";
            _typeNameTable[1] = "Microsoft.UI.Xaml.ResourceDictionary";
            _typeNameTable[2] = "Object";
            _typeNameTable[3] = "Boolean";
            _typeNameTable[4] = "CleanSweep.App.Converters.InverseBoolToVisibilityConverter";
            _typeNameTable[5] = "CleanSweep.App.Converters.BoolToVisibilityConverter";
            _typeNameTable[6] = "CleanSweep.App.Converters.SafeToBrushConverter";
            _typeNameTable[7] = "Microsoft.UI.Xaml.Thickness";
            _typeNameTable[8] = "System.ValueType";
            _typeNameTable[9] = "Double";
            _typeNameTable[10] = "Windows.UI.Color";
            _typeNameTable[11] = "Byte";
            _typeNameTable[12] = "CleanSweep.App.MainWindow";
            _typeNameTable[13] = "Microsoft.UI.Xaml.Window";
            _typeNameTable[14] = "CleanSweep.App.ViewModels.ShellViewModel";
            _typeNameTable[15] = "CommunityToolkit.Mvvm.ComponentModel.ObservableObject";
            _typeNameTable[16] = "Microsoft.UI.Xaml.Controls.RadioButton";
            _typeNameTable[17] = "Microsoft.UI.Xaml.Controls.ProgressRing";
            _typeNameTable[18] = "Microsoft.UI.Xaml.Controls.Control";
            _typeNameTable[19] = "Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings";
            _typeNameTable[20] = "Microsoft.UI.Xaml.DependencyObject";
            _typeNameTable[21] = "CleanSweep.App.Views.AppsPage";
            _typeNameTable[22] = "Microsoft.UI.Xaml.Controls.Page";
            _typeNameTable[23] = "Microsoft.UI.Xaml.Controls.UserControl";
            _typeNameTable[24] = "CleanSweep.App.ViewModels.AppsViewModel";
            _typeNameTable[25] = "Microsoft.UI.Xaml.Controls.ProgressBar";
            _typeNameTable[26] = "Microsoft.UI.Xaml.Controls.Primitives.RangeBase";
            _typeNameTable[27] = "Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings";
            _typeNameTable[28] = "CleanSweep.App.Views.DashboardPage";
            _typeNameTable[29] = "CleanSweep.App.ViewModels.DashboardViewModel";
            _typeNameTable[30] = "CleanSweep.App.Views.DeepCleanPage";
            _typeNameTable[31] = "CleanSweep.App.ViewModels.DeepCleanViewModel";
            _typeNameTable[32] = "Microsoft.UI.Xaml.Controls.SplitButton";
            _typeNameTable[33] = "Microsoft.UI.Xaml.Controls.ContentControl";
            _typeNameTable[34] = "Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase";
            _typeNameTable[35] = "System.Windows.Input.ICommand";
            _typeNameTable[36] = "Microsoft.UI.Xaml.Controls.ItemsRepeater";
            _typeNameTable[37] = "Microsoft.UI.Xaml.FrameworkElement";
            _typeNameTable[38] = "Microsoft.UI.Xaml.Controls.Layout";
            _typeNameTable[39] = "Microsoft.UI.Xaml.Media.Brush";
            _typeNameTable[40] = "Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider";
            _typeNameTable[41] = "Microsoft.UI.Xaml.Controls.ItemsSourceView";
            _typeNameTable[42] = "Microsoft.UI.Xaml.Controls.UniformGridLayout";
            _typeNameTable[43] = "Microsoft.UI.Xaml.Controls.VirtualizingLayout";
            _typeNameTable[44] = "Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification";
            _typeNameTable[45] = "System.Enum";
            _typeNameTable[46] = "Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch";
            _typeNameTable[47] = "Int32";
            _typeNameTable[48] = "Microsoft.UI.Xaml.Controls.Orientation";
            _typeNameTable[49] = "Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation";
            _typeNameTable[50] = "CleanSweep.App.Views.DriveOptimizerPage";
            _typeNameTable[51] = "CleanSweep.App.ViewModels.DriveOptimizerViewModel";
            _typeNameTable[52] = "CleanSweep.App.Views.DuplicatesPage";
            _typeNameTable[53] = "CleanSweep.App.ViewModels.DuplicatesViewModel";
            _typeNameTable[54] = "CleanSweep.App.Views.LargeFilesPage";
            _typeNameTable[55] = "CleanSweep.App.ViewModels.LargeFilesViewModel";
            _typeNameTable[56] = "CleanSweep.App.Converters.FindingKindToBrushConverter";
            _typeNameTable[57] = "CleanSweep.App.Converters.ExpandedToChevronConverter";
            _typeNameTable[58] = "CleanSweep.App.Views.QuickCleanPage";
            _typeNameTable[59] = "CleanSweep.App.ViewModels.QuickCleanViewModel";
            _typeNameTable[60] = "CleanSweep.App.Views.StartupAppsPage";
            _typeNameTable[61] = "CleanSweep.App.ViewModels.StartupAppsViewModel";
            _typeNameTable[62] = "CleanSweep.App.Views.StorageAnalyzerPage";
            _typeNameTable[63] = "CleanSweep.App.ViewModels.StorageAnalyzerViewModel";
            _typeNameTable[64] = "CleanSweep.App.Views.SystemSlimPage";
            _typeNameTable[65] = "CleanSweep.App.ViewModels.SystemSlimViewModel";
            _typeNameTable[66] = "CleanSweep.App.Views.ToolsPage";
            _typeNameTable[67] = "CleanSweep.App.ViewModels.ToolsViewModel";
            _typeNameTable[68] = "CleanSweep.App.Views.TweaksPage";
            _typeNameTable[69] = "CleanSweep.App.ViewModels.TweaksViewModel";
            _typeNameTable[70] = "Microsoft.UI.Xaml.Controls.TreeViewNode";
            _typeNameTable[71] = "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>";

        
            _typeTable = new global::System.Type[72];
            _typeTable[0] = typeof(global::Microsoft.UI.Xaml.Controls.XamlControlsResources);
            _typeTable[1] = typeof(global::Microsoft.UI.Xaml.ResourceDictionary);
            _typeTable[2] = typeof(object);
            _typeTable[3] = typeof(bool);
            _typeTable[4] = typeof(global::CleanSweep.App.Converters.InverseBoolToVisibilityConverter);
            _typeTable[5] = typeof(global::CleanSweep.App.Converters.BoolToVisibilityConverter);
            _typeTable[6] = typeof(global::CleanSweep.App.Converters.SafeToBrushConverter);
            _typeTable[7] = typeof(global::Microsoft.UI.Xaml.Thickness);
            _typeTable[8] = typeof(global::System.ValueType);
            _typeTable[9] = typeof(double);
            _typeTable[10] = typeof(global::Windows.UI.Color);
            _typeTable[11] = typeof(byte);
            _typeTable[12] = typeof(global::CleanSweep.App.MainWindow);
            _typeTable[13] = typeof(global::Microsoft.UI.Xaml.Window);
            _typeTable[14] = typeof(global::CleanSweep.App.ViewModels.ShellViewModel);
            _typeTable[15] = typeof(global::CommunityToolkit.Mvvm.ComponentModel.ObservableObject);
            _typeTable[16] = typeof(global::Microsoft.UI.Xaml.Controls.RadioButton);
            _typeTable[17] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressRing);
            _typeTable[18] = typeof(global::Microsoft.UI.Xaml.Controls.Control);
            _typeTable[19] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings);
            _typeTable[20] = typeof(global::Microsoft.UI.Xaml.DependencyObject);
            _typeTable[21] = typeof(global::CleanSweep.App.Views.AppsPage);
            _typeTable[22] = typeof(global::Microsoft.UI.Xaml.Controls.Page);
            _typeTable[23] = typeof(global::Microsoft.UI.Xaml.Controls.UserControl);
            _typeTable[24] = typeof(global::CleanSweep.App.ViewModels.AppsViewModel);
            _typeTable[25] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressBar);
            _typeTable[26] = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.RangeBase);
            _typeTable[27] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings);
            _typeTable[28] = typeof(global::CleanSweep.App.Views.DashboardPage);
            _typeTable[29] = typeof(global::CleanSweep.App.ViewModels.DashboardViewModel);
            _typeTable[30] = typeof(global::CleanSweep.App.Views.DeepCleanPage);
            _typeTable[31] = typeof(global::CleanSweep.App.ViewModels.DeepCleanViewModel);
            _typeTable[32] = typeof(global::Microsoft.UI.Xaml.Controls.SplitButton);
            _typeTable[33] = typeof(global::Microsoft.UI.Xaml.Controls.ContentControl);
            _typeTable[34] = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase);
            _typeTable[35] = typeof(global::System.Windows.Input.ICommand);
            _typeTable[36] = typeof(global::Microsoft.UI.Xaml.Controls.ItemsRepeater);
            _typeTable[37] = typeof(global::Microsoft.UI.Xaml.FrameworkElement);
            _typeTable[38] = typeof(global::Microsoft.UI.Xaml.Controls.Layout);
            _typeTable[39] = typeof(global::Microsoft.UI.Xaml.Media.Brush);
            _typeTable[40] = typeof(global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider);
            _typeTable[41] = typeof(global::Microsoft.UI.Xaml.Controls.ItemsSourceView);
            _typeTable[42] = typeof(global::Microsoft.UI.Xaml.Controls.UniformGridLayout);
            _typeTable[43] = typeof(global::Microsoft.UI.Xaml.Controls.VirtualizingLayout);
            _typeTable[44] = typeof(global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification);
            _typeTable[45] = typeof(global::System.Enum);
            _typeTable[46] = typeof(global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch);
            _typeTable[47] = typeof(int);
            _typeTable[48] = typeof(global::Microsoft.UI.Xaml.Controls.Orientation);
            _typeTable[49] = typeof(global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation);
            _typeTable[50] = typeof(global::CleanSweep.App.Views.DriveOptimizerPage);
            _typeTable[51] = typeof(global::CleanSweep.App.ViewModels.DriveOptimizerViewModel);
            _typeTable[52] = typeof(global::CleanSweep.App.Views.DuplicatesPage);
            _typeTable[53] = typeof(global::CleanSweep.App.ViewModels.DuplicatesViewModel);
            _typeTable[54] = typeof(global::CleanSweep.App.Views.LargeFilesPage);
            _typeTable[55] = typeof(global::CleanSweep.App.ViewModels.LargeFilesViewModel);
            _typeTable[56] = typeof(global::CleanSweep.App.Converters.FindingKindToBrushConverter);
            _typeTable[57] = typeof(global::CleanSweep.App.Converters.ExpandedToChevronConverter);
            _typeTable[58] = typeof(global::CleanSweep.App.Views.QuickCleanPage);
            _typeTable[59] = typeof(global::CleanSweep.App.ViewModels.QuickCleanViewModel);
            _typeTable[60] = typeof(global::CleanSweep.App.Views.StartupAppsPage);
            _typeTable[61] = typeof(global::CleanSweep.App.ViewModels.StartupAppsViewModel);
            _typeTable[62] = typeof(global::CleanSweep.App.Views.StorageAnalyzerPage);
            _typeTable[63] = typeof(global::CleanSweep.App.ViewModels.StorageAnalyzerViewModel);
            _typeTable[64] = typeof(global::CleanSweep.App.Views.SystemSlimPage);
            _typeTable[65] = typeof(global::CleanSweep.App.ViewModels.SystemSlimViewModel);
            _typeTable[66] = typeof(global::CleanSweep.App.Views.ToolsPage);
            _typeTable[67] = typeof(global::CleanSweep.App.ViewModels.ToolsViewModel);
            _typeTable[68] = typeof(global::CleanSweep.App.Views.TweaksPage);
            _typeTable[69] = typeof(global::CleanSweep.App.ViewModels.TweaksViewModel);
            _typeTable[70] = typeof(global::Microsoft.UI.Xaml.Controls.TreeViewNode);
            _typeTable[71] = typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.TreeViewNode>);
        }

        private int LookupTypeIndexByName(string typeName)
        {
            if (_typeNameTable == null)
            {
                InitTypeTables();
            }

            for (int i=0; i<_typeNameTable.Length; i++)
            {
                if(string.CompareOrdinal(_typeNameTable[i], typeName)==0)
                {
                    return i;
                }
            }
            return -1;
        }

        private int LookupTypeIndexByType(global::System.Type type)
        {
            if (_typeTable == null)
            {
                InitTypeTables();
            }

            for(int i=0; i<_typeTable.Length; i++)
            {
                if(type == _typeTable[i])
                {
                    return i;
                }
            }
            return -1;
        }

        private object Activate_0_XamlControlsResources() { return new global::Microsoft.UI.Xaml.Controls.XamlControlsResources(); }
        private object Activate_4_InverseBoolToVisibilityConverter() { return new global::CleanSweep.App.Converters.InverseBoolToVisibilityConverter(); }
        private object Activate_5_BoolToVisibilityConverter() { return new global::CleanSweep.App.Converters.BoolToVisibilityConverter(); }
        private object Activate_6_SafeToBrushConverter() { return new global::CleanSweep.App.Converters.SafeToBrushConverter(); }
        private object Activate_12_MainWindow() { return new global::CleanSweep.App.MainWindow(); }
        private object Activate_14_ShellViewModel() { return new global::CleanSweep.App.ViewModels.ShellViewModel(); }
        private object Activate_17_ProgressRing() { return new global::Microsoft.UI.Xaml.Controls.ProgressRing(); }
        private object Activate_21_AppsPage() { return new global::CleanSweep.App.Views.AppsPage(); }
        private object Activate_24_AppsViewModel() { return new global::CleanSweep.App.ViewModels.AppsViewModel(); }
        private object Activate_25_ProgressBar() { return new global::Microsoft.UI.Xaml.Controls.ProgressBar(); }
        private object Activate_28_DashboardPage() { return new global::CleanSweep.App.Views.DashboardPage(); }
        private object Activate_29_DashboardViewModel() { return new global::CleanSweep.App.ViewModels.DashboardViewModel(); }
        private object Activate_30_DeepCleanPage() { return new global::CleanSweep.App.Views.DeepCleanPage(); }
        private object Activate_31_DeepCleanViewModel() { return new global::CleanSweep.App.ViewModels.DeepCleanViewModel(); }
        private object Activate_32_SplitButton() { return new global::Microsoft.UI.Xaml.Controls.SplitButton(); }
        private object Activate_36_ItemsRepeater() { return new global::Microsoft.UI.Xaml.Controls.ItemsRepeater(); }
        private object Activate_40_ItemCollectionTransitionProvider() { return new global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider(); }
        private object Activate_42_UniformGridLayout() { return new global::Microsoft.UI.Xaml.Controls.UniformGridLayout(); }
        private object Activate_43_VirtualizingLayout() { return new global::Microsoft.UI.Xaml.Controls.VirtualizingLayout(); }
        private object Activate_50_DriveOptimizerPage() { return new global::CleanSweep.App.Views.DriveOptimizerPage(); }
        private object Activate_51_DriveOptimizerViewModel() { return new global::CleanSweep.App.ViewModels.DriveOptimizerViewModel(); }
        private object Activate_52_DuplicatesPage() { return new global::CleanSweep.App.Views.DuplicatesPage(); }
        private object Activate_53_DuplicatesViewModel() { return new global::CleanSweep.App.ViewModels.DuplicatesViewModel(); }
        private object Activate_54_LargeFilesPage() { return new global::CleanSweep.App.Views.LargeFilesPage(); }
        private object Activate_55_LargeFilesViewModel() { return new global::CleanSweep.App.ViewModels.LargeFilesViewModel(); }
        private object Activate_56_FindingKindToBrushConverter() { return new global::CleanSweep.App.Converters.FindingKindToBrushConverter(); }
        private object Activate_57_ExpandedToChevronConverter() { return new global::CleanSweep.App.Converters.ExpandedToChevronConverter(); }
        private object Activate_58_QuickCleanPage() { return new global::CleanSweep.App.Views.QuickCleanPage(); }
        private object Activate_59_QuickCleanViewModel() { return new global::CleanSweep.App.ViewModels.QuickCleanViewModel(); }
        private object Activate_60_StartupAppsPage() { return new global::CleanSweep.App.Views.StartupAppsPage(); }
        private object Activate_61_StartupAppsViewModel() { return new global::CleanSweep.App.ViewModels.StartupAppsViewModel(); }
        private object Activate_62_StorageAnalyzerPage() { return new global::CleanSweep.App.Views.StorageAnalyzerPage(); }
        private object Activate_63_StorageAnalyzerViewModel() { return new global::CleanSweep.App.ViewModels.StorageAnalyzerViewModel(); }
        private object Activate_64_SystemSlimPage() { return new global::CleanSweep.App.Views.SystemSlimPage(); }
        private object Activate_65_SystemSlimViewModel() { return new global::CleanSweep.App.ViewModels.SystemSlimViewModel(); }
        private object Activate_66_ToolsPage() { return new global::CleanSweep.App.Views.ToolsPage(); }
        private object Activate_67_ToolsViewModel() { return new global::CleanSweep.App.ViewModels.ToolsViewModel(); }
        private object Activate_68_TweaksPage() { return new global::CleanSweep.App.Views.TweaksPage(); }
        private object Activate_69_TweaksViewModel() { return new global::CleanSweep.App.ViewModels.TweaksViewModel(); }
        private object Activate_70_TreeViewNode() { return new global::Microsoft.UI.Xaml.Controls.TreeViewNode(); }
        private void StaticInitializer_0_XamlControlsResources() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.XamlControlsResources).TypeHandle); }
        private void StaticInitializer_4_InverseBoolToVisibilityConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Converters.InverseBoolToVisibilityConverter).TypeHandle); }
        private void StaticInitializer_5_BoolToVisibilityConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Converters.BoolToVisibilityConverter).TypeHandle); }
        private void StaticInitializer_6_SafeToBrushConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Converters.SafeToBrushConverter).TypeHandle); }
        private void StaticInitializer_7_Thickness() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Thickness).TypeHandle); }
        private void StaticInitializer_8_ValueType() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.ValueType).TypeHandle); }
        private void StaticInitializer_10_Color() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Windows.UI.Color).TypeHandle); }
        private void StaticInitializer_11_Byte() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(byte).TypeHandle); }
        private void StaticInitializer_12_MainWindow() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.MainWindow).TypeHandle); }
        private void StaticInitializer_14_ShellViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.ShellViewModel).TypeHandle); }
        private void StaticInitializer_15_ObservableObject() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.ComponentModel.ObservableObject).TypeHandle); }
        private void StaticInitializer_17_ProgressRing() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressRing).TypeHandle); }
        private void StaticInitializer_19_ProgressRingTemplateSettings() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings).TypeHandle); }
        private void StaticInitializer_21_AppsPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.AppsPage).TypeHandle); }
        private void StaticInitializer_24_AppsViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.AppsViewModel).TypeHandle); }
        private void StaticInitializer_25_ProgressBar() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressBar).TypeHandle); }
        private void StaticInitializer_27_ProgressBarTemplateSettings() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings).TypeHandle); }
        private void StaticInitializer_28_DashboardPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.DashboardPage).TypeHandle); }
        private void StaticInitializer_29_DashboardViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.DashboardViewModel).TypeHandle); }
        private void StaticInitializer_30_DeepCleanPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.DeepCleanPage).TypeHandle); }
        private void StaticInitializer_31_DeepCleanViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.DeepCleanViewModel).TypeHandle); }
        private void StaticInitializer_32_SplitButton() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.SplitButton).TypeHandle); }
        private void StaticInitializer_35_ICommand() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Windows.Input.ICommand).TypeHandle); }
        private void StaticInitializer_36_ItemsRepeater() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemsRepeater).TypeHandle); }
        private void StaticInitializer_38_Layout() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.Layout).TypeHandle); }
        private void StaticInitializer_40_ItemCollectionTransitionProvider() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider).TypeHandle); }
        private void StaticInitializer_41_ItemsSourceView() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemsSourceView).TypeHandle); }
        private void StaticInitializer_42_UniformGridLayout() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.UniformGridLayout).TypeHandle); }
        private void StaticInitializer_43_VirtualizingLayout() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.VirtualizingLayout).TypeHandle); }
        private void StaticInitializer_44_UniformGridLayoutItemsJustification() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification).TypeHandle); }
        private void StaticInitializer_45_Enum() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Enum).TypeHandle); }
        private void StaticInitializer_46_UniformGridLayoutItemsStretch() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch).TypeHandle); }
        private void StaticInitializer_49_IndexBasedLayoutOrientation() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation).TypeHandle); }
        private void StaticInitializer_50_DriveOptimizerPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.DriveOptimizerPage).TypeHandle); }
        private void StaticInitializer_51_DriveOptimizerViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.DriveOptimizerViewModel).TypeHandle); }
        private void StaticInitializer_52_DuplicatesPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.DuplicatesPage).TypeHandle); }
        private void StaticInitializer_53_DuplicatesViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.DuplicatesViewModel).TypeHandle); }
        private void StaticInitializer_54_LargeFilesPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.LargeFilesPage).TypeHandle); }
        private void StaticInitializer_55_LargeFilesViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.LargeFilesViewModel).TypeHandle); }
        private void StaticInitializer_56_FindingKindToBrushConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Converters.FindingKindToBrushConverter).TypeHandle); }
        private void StaticInitializer_57_ExpandedToChevronConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Converters.ExpandedToChevronConverter).TypeHandle); }
        private void StaticInitializer_58_QuickCleanPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.QuickCleanPage).TypeHandle); }
        private void StaticInitializer_59_QuickCleanViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.QuickCleanViewModel).TypeHandle); }
        private void StaticInitializer_60_StartupAppsPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.StartupAppsPage).TypeHandle); }
        private void StaticInitializer_61_StartupAppsViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.StartupAppsViewModel).TypeHandle); }
        private void StaticInitializer_62_StorageAnalyzerPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.StorageAnalyzerPage).TypeHandle); }
        private void StaticInitializer_63_StorageAnalyzerViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.StorageAnalyzerViewModel).TypeHandle); }
        private void StaticInitializer_64_SystemSlimPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.SystemSlimPage).TypeHandle); }
        private void StaticInitializer_65_SystemSlimViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.SystemSlimViewModel).TypeHandle); }
        private void StaticInitializer_66_ToolsPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.ToolsPage).TypeHandle); }
        private void StaticInitializer_67_ToolsViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.ToolsViewModel).TypeHandle); }
        private void StaticInitializer_68_TweaksPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.Views.TweaksPage).TypeHandle); }
        private void StaticInitializer_69_TweaksViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CleanSweep.App.ViewModels.TweaksViewModel).TypeHandle); }
        private void StaticInitializer_70_TreeViewNode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TreeViewNode).TypeHandle); }
        private void StaticInitializer_71_IList() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.TreeViewNode>).TypeHandle); }
        private void MapAdd_0_XamlControlsResources(object instance, object key, object item) { var that = (global::System.Collections.Generic.IDictionary<object, object>)(instance); var key0 = (object)(key); var item0 = (object)(item); that.Add(key0, item0); }
        private void VectorAdd_71_IList(object instance, object item) { var that = (global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.TreeViewNode>)(instance); var item0 = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)(item); that.Add(item0); }
        private global::Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType xamlType = null;
            string typeName = _typeNameTable[typeIndex];
            global::System.Type type = _typeTable[typeIndex];

            switch (typeIndex)
            {
            case 0:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.ResourceDictionary")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_0_XamlControlsResources;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_0_XamlControlsResources;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).DictionaryAdd = MapAdd_0_XamlControlsResources;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("UseCompactResources");
                }
                break;
            case 1:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 2:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 3:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 4:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_4_InverseBoolToVisibilityConverter;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_4_InverseBoolToVisibilityConverter;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 5:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_5_BoolToVisibilityConverter;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_5_BoolToVisibilityConverter;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 6:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_6_SafeToBrushConverter;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_6_SafeToBrushConverter;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 7:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_7_Thickness;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Left");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Top");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Right");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Bottom");
                }
                break;
            case 8:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_8_ValueType;
                }
                break;
            case 9:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 10:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_10_Color;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("A");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("R");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("G");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("B");
                }
                break;
            case 11:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_11_Byte;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;
            case 12:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Window")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_12_MainWindow;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_12_MainWindow;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("LaunchedMinimized");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ForceWelcome");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 13:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 14:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_14_ShellViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 15:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_15_ObservableObject;
                }
                break;
            case 16:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 17:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_17_ProgressRing;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_17_ProgressRing;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("IsActive");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("IsIndeterminate");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Maximum");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Minimum");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("TemplateSettings");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Value");
                }
                break;
            case 18:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 19:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_19_ProgressRingTemplateSettings;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;
            case 20:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 21:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_21_AppsPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_21_AppsPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 22:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 23:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 24:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_24_AppsViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 25:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.RangeBase")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_25_ProgressBar;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_25_ProgressBar;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("IsIndeterminate");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ShowError");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ShowPaused");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("TemplateSettings");
                }
                break;
            case 26:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 27:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_27_ProgressBarTemplateSettings;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;
            case 28:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_28_DashboardPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_28_DashboardPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 29:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_29_DashboardViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 30:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_30_DeepCleanPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_30_DeepCleanPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 31:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_31_DeepCleanViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 32:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_32_SplitButton;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_32_SplitButton;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Flyout");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Command");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("CommandParameter");
                }
                break;
            case 33:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 34:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 35:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, null); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_35_ICommand;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;
            case 36:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_36_ItemsRepeater;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_36_ItemsRepeater;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetContentPropertyName("Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemTemplate");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ItemTemplate");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ItemsSource");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Layout");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Background");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("HorizontalCacheLength");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ItemTransitionProvider");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ItemsSourceView");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("VerticalCacheLength");
                }
                break;
            case 37:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 38:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_38_Layout;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("IndexBasedLayoutOrientation");
                }
                break;
            case 39:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 40:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_40_ItemCollectionTransitionProvider;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;
            case 41:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_41_ItemsSourceView;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;
            case 42:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.VirtualizingLayout")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_42_UniformGridLayout;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_42_UniformGridLayout;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("MinItemWidth");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("MinItemHeight");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("MinColumnSpacing");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("MinRowSpacing");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ItemsJustification");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ItemsStretch");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("MaximumRowsOrColumns");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Orientation");
                }
                break;
            case 43:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Layout")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_43_VirtualizingLayout;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_43_VirtualizingLayout;
                }
                break;
            case 44:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_44_UniformGridLayoutItemsJustification;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("Start", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.Start);
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("Center", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.Center);
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("End", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.End);
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("SpaceAround", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.SpaceAround);
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("SpaceBetween", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.SpaceBetween);
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("SpaceEvenly", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.SpaceEvenly);
                }
                break;
            case 45:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_45_Enum;
                }
                break;
            case 46:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_46_UniformGridLayoutItemsStretch;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("None", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch.None);
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("Fill", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch.Fill);
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("Uniform", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch.Uniform);
                }
                break;
            case 47:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 48:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                }
                break;
            case 49:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_49_IndexBasedLayoutOrientation;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("None", global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.None);
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("TopToBottom", global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.TopToBottom);
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddEnumValue("LeftToRight", global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.LeftToRight);
                }
                break;
            case 50:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_50_DriveOptimizerPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_50_DriveOptimizerPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 51:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_51_DriveOptimizerViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 52:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_52_DuplicatesPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_52_DuplicatesPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 53:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_53_DuplicatesViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 54:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_54_LargeFilesPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_54_LargeFilesPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 55:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_55_LargeFilesViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 56:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_56_FindingKindToBrushConverter;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_56_FindingKindToBrushConverter;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 57:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_57_ExpandedToChevronConverter;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_57_ExpandedToChevronConverter;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 58:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_58_QuickCleanPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_58_QuickCleanPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 59:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_59_QuickCleanViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 60:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_60_StartupAppsPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_60_StartupAppsPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 61:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_61_StartupAppsViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 62:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_62_StorageAnalyzerPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_62_StorageAnalyzerPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 63:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_63_StorageAnalyzerViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 64:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_64_SystemSlimPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_64_SystemSlimPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 65:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_65_SystemSlimViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 66:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_66_ToolsPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_66_ToolsPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 67:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_67_ToolsViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 68:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_68_TweaksPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_68_TweaksPage;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("ViewModel");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 69:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_69_TweaksViewModel;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 70:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject")); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).Activator = Activate_70_TreeViewNode;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_70_TreeViewNode;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Children");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Content");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Depth");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("HasChildren");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("HasUnrealizedChildren");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("IsExpanded");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).AddMemberName("Parent");
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsBindable();
                }
                break;
            case 71:
                {
                    xamlType = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType(this, typeName, type, null); 
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).StaticInitializer = StaticInitializer_71_IList;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).CollectionAdd = VectorAdd_71_IList;
                    ((global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;
            }
            return xamlType;
        }


        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> OtherProviders
        {
            get
            {
                if(_otherProviders == null)
                {
                    _otherProviders = new global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider>();
                    global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider p;
                    p = new global::Microsoft.UI.Xaml.XamlTypeInfo.XamlControlsXamlMetaDataProvider();
                    _otherProviders.Add(p);
                    p = new global::CommunityToolkit.WinUI.Controls.SegmentedRns.CommunityToolkit_WinUI_Controls_Segmented_XamlTypeInfo.XamlMetaDataProvider();
                    _otherProviders.Add(p);
                }
                return _otherProviders;
            }
            
        }

        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForName(string typeName)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType result = null;
            global::Microsoft.UI.Xaml.Markup.IXamlType potentialResult = null;
            global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> otherProviders = OtherProviders;
            foreach (global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider provider in otherProviders)
            {
                result = provider.GetXamlType(typeName);
                if (result != null)
                {
                    if(result.IsConstructible)
                    {
                        return result; 
                    } 
                    else
                    {
                        potentialResult = result;
                    }
                }
            }
            return potentialResult;
        }

        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForType(global::System.Type type)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType result = null;
            global::Microsoft.UI.Xaml.Markup.IXamlType potentialResult = null;
            global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> otherProviders = OtherProviders;
            foreach (global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider provider in otherProviders)
            {
                result = provider.GetXamlType(type);
                if (result != null)
                {
                    if(result.IsConstructible)
                    {
                        return result; 
                    } 
                    else
                    {
                        potentialResult = result;
                    }
                }
            }
            return potentialResult; 
        }

        private object get_0_XamlControlsResources_UseCompactResources(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.XamlControlsResources)instance;
                    return that.UseCompactResources;
                    
        }
        private void set_0_XamlControlsResources_UseCompactResources(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.XamlControlsResources)instance;
                    that.UseCompactResources = (bool)Value;
                    
        }
        private object get_1_Thickness_Left(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Thickness)instance;
                    return that.Left;
                    
        }
        private void set_1_Thickness_Left(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Thickness)instance;
                    that.Left = (double)Value;
                    
        }
        private object get_2_Thickness_Top(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Thickness)instance;
                    return that.Top;
                    
        }
        private void set_2_Thickness_Top(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Thickness)instance;
                    that.Top = (double)Value;
                    
        }
        private object get_3_Thickness_Right(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Thickness)instance;
                    return that.Right;
                    
        }
        private void set_3_Thickness_Right(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Thickness)instance;
                    that.Right = (double)Value;
                    
        }
        private object get_4_Thickness_Bottom(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Thickness)instance;
                    return that.Bottom;
                    
        }
        private void set_4_Thickness_Bottom(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Thickness)instance;
                    that.Bottom = (double)Value;
                    
        }
        private object get_5_Color_A(object instance)
        {
                    var that = (global::Windows.UI.Color)instance;
                    return that.A;
                    
        }
        private void set_5_Color_A(object instance, object Value)
        {
                    var that = (global::Windows.UI.Color)instance;
                    that.A = (byte)Value;
                    
        }
        private object get_6_Color_R(object instance)
        {
                    var that = (global::Windows.UI.Color)instance;
                    return that.R;
                    
        }
        private void set_6_Color_R(object instance, object Value)
        {
                    var that = (global::Windows.UI.Color)instance;
                    that.R = (byte)Value;
                    
        }
        private object get_7_Color_G(object instance)
        {
                    var that = (global::Windows.UI.Color)instance;
                    return that.G;
                    
        }
        private void set_7_Color_G(object instance, object Value)
        {
                    var that = (global::Windows.UI.Color)instance;
                    that.G = (byte)Value;
                    
        }
        private object get_8_Color_B(object instance)
        {
                    var that = (global::Windows.UI.Color)instance;
                    return that.B;
                    
        }
        private void set_8_Color_B(object instance, object Value)
        {
                    var that = (global::Windows.UI.Color)instance;
                    that.B = (byte)Value;
                    
        }
        private object get_9_MainWindow_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.MainWindow)instance;
                    return that.ViewModel;
                    
        }
        private object get_10_MainWindow_LaunchedMinimized(object instance)
        {
                    var that = (global::CleanSweep.App.MainWindow)instance;
                    return that.LaunchedMinimized;
                    
        }
        private void set_10_MainWindow_LaunchedMinimized(object instance, object Value)
        {
                    var that = (global::CleanSweep.App.MainWindow)instance;
                    that.LaunchedMinimized = (bool)Value;
                    
        }
        private object get_11_MainWindow_ForceWelcome(object instance)
        {
                    var that = (global::CleanSweep.App.MainWindow)instance;
                    return that.ForceWelcome;
                    
        }
        private void set_11_MainWindow_ForceWelcome(object instance, object Value)
        {
                    var that = (global::CleanSweep.App.MainWindow)instance;
                    that.ForceWelcome = (bool)Value;
                    
        }
        private object get_12_ProgressRing_IsActive(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    return that.IsActive;
                    
        }
        private void set_12_ProgressRing_IsActive(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    that.IsActive = (bool)Value;
                    
        }
        private object get_13_ProgressRing_IsIndeterminate(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    return that.IsIndeterminate;
                    
        }
        private void set_13_ProgressRing_IsIndeterminate(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    that.IsIndeterminate = (bool)Value;
                    
        }
        private object get_14_ProgressRing_Maximum(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    return that.Maximum;
                    
        }
        private void set_14_ProgressRing_Maximum(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    that.Maximum = (double)Value;
                    
        }
        private object get_15_ProgressRing_Minimum(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    return that.Minimum;
                    
        }
        private void set_15_ProgressRing_Minimum(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    that.Minimum = (double)Value;
                    
        }
        private object get_16_ProgressRing_TemplateSettings(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    return that.TemplateSettings;
                    
        }
        private object get_17_ProgressRing_Value(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    return that.Value;
                    
        }
        private void set_17_ProgressRing_Value(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressRing)instance;
                    that.Value = (double)Value;
                    
        }
        private object get_18_AppsPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.AppsPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_19_ProgressBar_IsIndeterminate(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
                    return that.IsIndeterminate;
                    
        }
        private void set_19_ProgressBar_IsIndeterminate(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
                    that.IsIndeterminate = (bool)Value;
                    
        }
        private object get_20_ProgressBar_ShowError(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
                    return that.ShowError;
                    
        }
        private void set_20_ProgressBar_ShowError(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
                    that.ShowError = (bool)Value;
                    
        }
        private object get_21_ProgressBar_ShowPaused(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
                    return that.ShowPaused;
                    
        }
        private void set_21_ProgressBar_ShowPaused(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
                    that.ShowPaused = (bool)Value;
                    
        }
        private object get_22_ProgressBar_TemplateSettings(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
                    return that.TemplateSettings;
                    
        }
        private object get_23_DashboardPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.DashboardPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_24_DeepCleanPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.DeepCleanPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_25_SplitButton_Flyout(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.SplitButton)instance;
                    return that.Flyout;
                    
        }
        private void set_25_SplitButton_Flyout(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.SplitButton)instance;
                    that.Flyout = (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase)Value;
                    
        }
        private object get_26_SplitButton_Command(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.SplitButton)instance;
                    return that.Command;
                    
        }
        private void set_26_SplitButton_Command(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.SplitButton)instance;
                    that.Command = (global::System.Windows.Input.ICommand)Value;
                    
        }
        private object get_27_SplitButton_CommandParameter(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.SplitButton)instance;
                    return that.CommandParameter;
                    
        }
        private void set_27_SplitButton_CommandParameter(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.SplitButton)instance;
                    that.CommandParameter = (object)Value;
                    
        }
        private object get_28_ItemsRepeater_ItemTemplate(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    return that.ItemTemplate;
                    
        }
        private void set_28_ItemsRepeater_ItemTemplate(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    that.ItemTemplate = (object)Value;
                    
        }
        private object get_29_ItemsRepeater_ItemsSource(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    return that.ItemsSource;
                    
        }
        private void set_29_ItemsRepeater_ItemsSource(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    that.ItemsSource = (object)Value;
                    
        }
        private object get_30_ItemsRepeater_Layout(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    return that.Layout;
                    
        }
        private void set_30_ItemsRepeater_Layout(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    that.Layout = (global::Microsoft.UI.Xaml.Controls.Layout)Value;
                    
        }
        private object get_31_ItemsRepeater_Background(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    return that.Background;
                    
        }
        private void set_31_ItemsRepeater_Background(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    that.Background = (global::Microsoft.UI.Xaml.Media.Brush)Value;
                    
        }
        private object get_32_ItemsRepeater_HorizontalCacheLength(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    return that.HorizontalCacheLength;
                    
        }
        private void set_32_ItemsRepeater_HorizontalCacheLength(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    that.HorizontalCacheLength = (double)Value;
                    
        }
        private object get_33_ItemsRepeater_ItemTransitionProvider(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    return that.ItemTransitionProvider;
                    
        }
        private void set_33_ItemsRepeater_ItemTransitionProvider(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    that.ItemTransitionProvider = (global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider)Value;
                    
        }
        private object get_34_ItemsRepeater_ItemsSourceView(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    return that.ItemsSourceView;
                    
        }
        private object get_35_ItemsRepeater_VerticalCacheLength(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    return that.VerticalCacheLength;
                    
        }
        private void set_35_ItemsRepeater_VerticalCacheLength(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance;
                    that.VerticalCacheLength = (double)Value;
                    
        }
        private object get_36_UniformGridLayout_MinItemWidth(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    return that.MinItemWidth;
                    
        }
        private void set_36_UniformGridLayout_MinItemWidth(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    that.MinItemWidth = (double)Value;
                    
        }
        private object get_37_UniformGridLayout_MinItemHeight(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    return that.MinItemHeight;
                    
        }
        private void set_37_UniformGridLayout_MinItemHeight(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    that.MinItemHeight = (double)Value;
                    
        }
        private object get_38_UniformGridLayout_MinColumnSpacing(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    return that.MinColumnSpacing;
                    
        }
        private void set_38_UniformGridLayout_MinColumnSpacing(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    that.MinColumnSpacing = (double)Value;
                    
        }
        private object get_39_UniformGridLayout_MinRowSpacing(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    return that.MinRowSpacing;
                    
        }
        private void set_39_UniformGridLayout_MinRowSpacing(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    that.MinRowSpacing = (double)Value;
                    
        }
        private object get_40_UniformGridLayout_ItemsJustification(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    return that.ItemsJustification;
                    
        }
        private void set_40_UniformGridLayout_ItemsJustification(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    that.ItemsJustification = (global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification)Value;
                    
        }
        private object get_41_UniformGridLayout_ItemsStretch(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    return that.ItemsStretch;
                    
        }
        private void set_41_UniformGridLayout_ItemsStretch(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    that.ItemsStretch = (global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch)Value;
                    
        }
        private object get_42_UniformGridLayout_MaximumRowsOrColumns(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    return that.MaximumRowsOrColumns;
                    
        }
        private void set_42_UniformGridLayout_MaximumRowsOrColumns(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    that.MaximumRowsOrColumns = (int)Value;
                    
        }
        private object get_43_UniformGridLayout_Orientation(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    return that.Orientation;
                    
        }
        private void set_43_UniformGridLayout_Orientation(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.UniformGridLayout)instance;
                    that.Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation)Value;
                    
        }
        private object get_44_Layout_IndexBasedLayoutOrientation(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.Layout)instance;
                    return that.IndexBasedLayoutOrientation;
                    
        }
        private object get_45_DriveOptimizerPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.DriveOptimizerPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_46_DuplicatesPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.DuplicatesPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_47_LargeFilesPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.LargeFilesPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_48_QuickCleanPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.QuickCleanPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_49_StartupAppsPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.StartupAppsPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_50_StorageAnalyzerPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.StorageAnalyzerPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_51_SystemSlimPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.SystemSlimPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_52_ToolsPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.ToolsPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_53_TweaksPage_ViewModel(object instance)
        {
                    var that = (global::CleanSweep.App.Views.TweaksPage)instance;
                    return that.ViewModel;
                    
        }
        private object get_54_TreeViewNode_Children(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance;
                    return that.Children;
                    
        }
        private object get_55_TreeViewNode_Content(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance;
                    return that.Content;
                    
        }
        private void set_55_TreeViewNode_Content(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance;
                    that.Content = (object)Value;
                    
        }
        private object get_56_TreeViewNode_Depth(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance;
                    return that.Depth;
                    
        }
        private object get_57_TreeViewNode_HasChildren(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance;
                    return that.HasChildren;
                    
        }
        private object get_58_TreeViewNode_HasUnrealizedChildren(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance;
                    return that.HasUnrealizedChildren;
                    
        }
        private void set_58_TreeViewNode_HasUnrealizedChildren(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance;
                    that.HasUnrealizedChildren = (bool)Value;
                    
        }
        private object get_59_TreeViewNode_IsExpanded(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance;
                    return that.IsExpanded;
                    
        }
        private void set_59_TreeViewNode_IsExpanded(object instance, object Value)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance;
                    that.IsExpanded = (bool)Value;
                    
        }
        private object get_60_TreeViewNode_Parent(object instance)
        {
                    var that = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance;
                    return that.Parent;
                    
        }

        private global::Microsoft.UI.Xaml.Markup.IXamlMember CreateXamlMember(string longMemberName)
        {
            global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember xamlMember = null;

            switch (longMemberName)
            {
            case "Microsoft.UI.Xaml.Controls.XamlControlsResources.UseCompactResources":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.XamlControlsResources");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "UseCompactResources", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_0_XamlControlsResources_UseCompactResources;
                    xamlMember.Setter = set_0_XamlControlsResources_UseCompactResources;
                }
                break;
            case "Microsoft.UI.Xaml.Thickness.Left":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Thickness");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Left", "Double");
                    xamlMember.Getter = get_1_Thickness_Left;
                    xamlMember.Setter = set_1_Thickness_Left;
                }
                break;
            case "Microsoft.UI.Xaml.Thickness.Top":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Thickness");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Top", "Double");
                    xamlMember.Getter = get_2_Thickness_Top;
                    xamlMember.Setter = set_2_Thickness_Top;
                }
                break;
            case "Microsoft.UI.Xaml.Thickness.Right":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Thickness");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Right", "Double");
                    xamlMember.Getter = get_3_Thickness_Right;
                    xamlMember.Setter = set_3_Thickness_Right;
                }
                break;
            case "Microsoft.UI.Xaml.Thickness.Bottom":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Thickness");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Bottom", "Double");
                    xamlMember.Getter = get_4_Thickness_Bottom;
                    xamlMember.Setter = set_4_Thickness_Bottom;
                }
                break;
            case "Windows.UI.Color.A":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "A", "Byte");
                    xamlMember.Getter = get_5_Color_A;
                    xamlMember.Setter = set_5_Color_A;
                }
                break;
            case "Windows.UI.Color.R":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "R", "Byte");
                    xamlMember.Getter = get_6_Color_R;
                    xamlMember.Setter = set_6_Color_R;
                }
                break;
            case "Windows.UI.Color.G":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "G", "Byte");
                    xamlMember.Getter = get_7_Color_G;
                    xamlMember.Setter = set_7_Color_G;
                }
                break;
            case "Windows.UI.Color.B":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "B", "Byte");
                    xamlMember.Getter = get_8_Color_B;
                    xamlMember.Setter = set_8_Color_B;
                }
                break;
            case "CleanSweep.App.MainWindow.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.MainWindow");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.ShellViewModel");
                    xamlMember.Getter = get_9_MainWindow_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.MainWindow.LaunchedMinimized":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.MainWindow");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "LaunchedMinimized", "Boolean");
                    xamlMember.Getter = get_10_MainWindow_LaunchedMinimized;
                    xamlMember.Setter = set_10_MainWindow_LaunchedMinimized;
                }
                break;
            case "CleanSweep.App.MainWindow.ForceWelcome":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.MainWindow");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ForceWelcome", "Boolean");
                    xamlMember.Getter = get_11_MainWindow_ForceWelcome;
                    xamlMember.Setter = set_11_MainWindow_ForceWelcome;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ProgressRing.IsActive":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "IsActive", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_12_ProgressRing_IsActive;
                    xamlMember.Setter = set_12_ProgressRing_IsActive;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ProgressRing.IsIndeterminate":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "IsIndeterminate", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_13_ProgressRing_IsIndeterminate;
                    xamlMember.Setter = set_13_ProgressRing_IsIndeterminate;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ProgressRing.Maximum":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Maximum", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_14_ProgressRing_Maximum;
                    xamlMember.Setter = set_14_ProgressRing_Maximum;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ProgressRing.Minimum":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Minimum", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_15_ProgressRing_Minimum;
                    xamlMember.Setter = set_15_ProgressRing_Minimum;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ProgressRing.TemplateSettings":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "TemplateSettings", "Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings");
                    xamlMember.Getter = get_16_ProgressRing_TemplateSettings;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ProgressRing.Value":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Value", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_17_ProgressRing_Value;
                    xamlMember.Setter = set_17_ProgressRing_Value;
                }
                break;
            case "CleanSweep.App.Views.AppsPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.AppsPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.AppsViewModel");
                    xamlMember.Getter = get_18_AppsPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ProgressBar.IsIndeterminate":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressBar");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "IsIndeterminate", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_19_ProgressBar_IsIndeterminate;
                    xamlMember.Setter = set_19_ProgressBar_IsIndeterminate;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ProgressBar.ShowError":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressBar");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ShowError", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_20_ProgressBar_ShowError;
                    xamlMember.Setter = set_20_ProgressBar_ShowError;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ProgressBar.ShowPaused":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressBar");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ShowPaused", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_21_ProgressBar_ShowPaused;
                    xamlMember.Setter = set_21_ProgressBar_ShowPaused;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ProgressBar.TemplateSettings":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressBar");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "TemplateSettings", "Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings");
                    xamlMember.Getter = get_22_ProgressBar_TemplateSettings;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.DashboardPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.DashboardPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.DashboardViewModel");
                    xamlMember.Getter = get_23_DashboardPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.DeepCleanPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.DeepCleanPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.DeepCleanViewModel");
                    xamlMember.Getter = get_24_DeepCleanPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "Microsoft.UI.Xaml.Controls.SplitButton.Flyout":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.SplitButton");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Flyout", "Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_25_SplitButton_Flyout;
                    xamlMember.Setter = set_25_SplitButton_Flyout;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.SplitButton.Command":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.SplitButton");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Command", "System.Windows.Input.ICommand");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_26_SplitButton_Command;
                    xamlMember.Setter = set_26_SplitButton_Command;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.SplitButton.CommandParameter":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.SplitButton");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "CommandParameter", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_27_SplitButton_CommandParameter;
                    xamlMember.Setter = set_27_SplitButton_CommandParameter;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemTemplate":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ItemsRepeater");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ItemTemplate", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_28_ItemsRepeater_ItemTemplate;
                    xamlMember.Setter = set_28_ItemsRepeater_ItemTemplate;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemsSource":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ItemsRepeater");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ItemsSource", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_29_ItemsRepeater_ItemsSource;
                    xamlMember.Setter = set_29_ItemsRepeater_ItemsSource;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ItemsRepeater.Layout":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ItemsRepeater");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Layout", "Microsoft.UI.Xaml.Controls.Layout");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_30_ItemsRepeater_Layout;
                    xamlMember.Setter = set_30_ItemsRepeater_Layout;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ItemsRepeater.Background":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ItemsRepeater");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Background", "Microsoft.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_31_ItemsRepeater_Background;
                    xamlMember.Setter = set_31_ItemsRepeater_Background;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ItemsRepeater.HorizontalCacheLength":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ItemsRepeater");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "HorizontalCacheLength", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_32_ItemsRepeater_HorizontalCacheLength;
                    xamlMember.Setter = set_32_ItemsRepeater_HorizontalCacheLength;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemTransitionProvider":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ItemsRepeater");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ItemTransitionProvider", "Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_33_ItemsRepeater_ItemTransitionProvider;
                    xamlMember.Setter = set_33_ItemsRepeater_ItemTransitionProvider;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemsSourceView":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ItemsRepeater");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ItemsSourceView", "Microsoft.UI.Xaml.Controls.ItemsSourceView");
                    xamlMember.Getter = get_34_ItemsRepeater_ItemsSourceView;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "Microsoft.UI.Xaml.Controls.ItemsRepeater.VerticalCacheLength":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ItemsRepeater");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "VerticalCacheLength", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_35_ItemsRepeater_VerticalCacheLength;
                    xamlMember.Setter = set_35_ItemsRepeater_VerticalCacheLength;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.UniformGridLayout.MinItemWidth":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UniformGridLayout");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "MinItemWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_36_UniformGridLayout_MinItemWidth;
                    xamlMember.Setter = set_36_UniformGridLayout_MinItemWidth;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.UniformGridLayout.MinItemHeight":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UniformGridLayout");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "MinItemHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_37_UniformGridLayout_MinItemHeight;
                    xamlMember.Setter = set_37_UniformGridLayout_MinItemHeight;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.UniformGridLayout.MinColumnSpacing":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UniformGridLayout");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "MinColumnSpacing", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_38_UniformGridLayout_MinColumnSpacing;
                    xamlMember.Setter = set_38_UniformGridLayout_MinColumnSpacing;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.UniformGridLayout.MinRowSpacing":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UniformGridLayout");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "MinRowSpacing", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_39_UniformGridLayout_MinRowSpacing;
                    xamlMember.Setter = set_39_UniformGridLayout_MinRowSpacing;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.UniformGridLayout.ItemsJustification":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UniformGridLayout");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ItemsJustification", "Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_40_UniformGridLayout_ItemsJustification;
                    xamlMember.Setter = set_40_UniformGridLayout_ItemsJustification;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.UniformGridLayout.ItemsStretch":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UniformGridLayout");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ItemsStretch", "Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_41_UniformGridLayout_ItemsStretch;
                    xamlMember.Setter = set_41_UniformGridLayout_ItemsStretch;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.UniformGridLayout.MaximumRowsOrColumns":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UniformGridLayout");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "MaximumRowsOrColumns", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_42_UniformGridLayout_MaximumRowsOrColumns;
                    xamlMember.Setter = set_42_UniformGridLayout_MaximumRowsOrColumns;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.UniformGridLayout.Orientation":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UniformGridLayout");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Orientation", "Microsoft.UI.Xaml.Controls.Orientation");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_43_UniformGridLayout_Orientation;
                    xamlMember.Setter = set_43_UniformGridLayout_Orientation;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.Layout.IndexBasedLayoutOrientation":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Layout");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "IndexBasedLayoutOrientation", "Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation");
                    xamlMember.Getter = get_44_Layout_IndexBasedLayoutOrientation;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.DriveOptimizerPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.DriveOptimizerPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.DriveOptimizerViewModel");
                    xamlMember.Getter = get_45_DriveOptimizerPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.DuplicatesPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.DuplicatesPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.DuplicatesViewModel");
                    xamlMember.Getter = get_46_DuplicatesPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.LargeFilesPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.LargeFilesPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.LargeFilesViewModel");
                    xamlMember.Getter = get_47_LargeFilesPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.QuickCleanPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.QuickCleanPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.QuickCleanViewModel");
                    xamlMember.Getter = get_48_QuickCleanPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.StartupAppsPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.StartupAppsPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.StartupAppsViewModel");
                    xamlMember.Getter = get_49_StartupAppsPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.StorageAnalyzerPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.StorageAnalyzerPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.StorageAnalyzerViewModel");
                    xamlMember.Getter = get_50_StorageAnalyzerPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.SystemSlimPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.SystemSlimPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.SystemSlimViewModel");
                    xamlMember.Getter = get_51_SystemSlimPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.ToolsPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.ToolsPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.ToolsViewModel");
                    xamlMember.Getter = get_52_ToolsPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "CleanSweep.App.Views.TweaksPage.ViewModel":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("CleanSweep.App.Views.TweaksPage");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "ViewModel", "CleanSweep.App.ViewModels.TweaksViewModel");
                    xamlMember.Getter = get_53_TweaksPage_ViewModel;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.Children":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Children", "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>");
                    xamlMember.Getter = get_54_TreeViewNode_Children;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.Content":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Content", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_55_TreeViewNode_Content;
                    xamlMember.Setter = set_55_TreeViewNode_Content;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.Depth":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Depth", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_56_TreeViewNode_Depth;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.HasChildren":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "HasChildren", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_57_TreeViewNode_HasChildren;
                    xamlMember.SetIsReadOnly();
                }
                break;
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.HasUnrealizedChildren":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "HasUnrealizedChildren", "Boolean");
                    xamlMember.Getter = get_58_TreeViewNode_HasUnrealizedChildren;
                    xamlMember.Setter = set_58_TreeViewNode_HasUnrealizedChildren;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.IsExpanded":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "IsExpanded", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_59_TreeViewNode_IsExpanded;
                    xamlMember.Setter = set_59_TreeViewNode_IsExpanded;
                }
                break;
            case "Microsoft.UI.Xaml.Controls.TreeViewNode.Parent":
                {
                    global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType xamlUserType = (global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new global::CleanSweep.App.CleanSweep_App_XamlTypeInfo.XamlMember(this, "Parent", "Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember.Getter = get_60_TreeViewNode_Parent;
                    xamlMember.SetIsReadOnly();
                }
                break;
            }
            return xamlMember;
        }
    }
}

#pragma warning restore 1591
