/*
 * A string setting control with nothing added; it behaves exactly like StringSetting.
 */
namespace Core.Web.Objects.Controls.Settings
{
    public class CopyrightSetting : StringSetting
    {
        public CopyrightSetting()
        {
        }
    }
}
