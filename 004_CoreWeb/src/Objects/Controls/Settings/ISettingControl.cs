namespace Core.Web.Objects.Controls.Settings
{
    using norteNia.Core.Commands;
    using Core.DBO.Entity.SiteOptions;
    using Core.DBO.Static;

    /// <summary>
    /// Input that edits one global setting: it loads the setting on data binding and writes it
    /// back on Save.
    /// </summary>
    public interface ISettingControl : norteNia.Controls.Inputs.IRichInput
    {
        GlobalSettings SettingReference { get; set; }

        ISetting Setting { get; }

        CommandResultInfo Save();

        FieldView BuildFieldView();
    }
}
