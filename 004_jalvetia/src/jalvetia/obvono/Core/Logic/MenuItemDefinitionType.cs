/*
 * Kinds of menu item definitions, with explicit values 0 to 5.
 */
namespace Jalvetia.Obvono.Core.Logic
{
    public enum MenuItemDefinitionType
    {
        MainMenu = 0,
        SubMenu = 1,
        Parameter = 2,
        GridRow = 3,
        GridColumn = 4,
        GridParam = 5
    }
}
