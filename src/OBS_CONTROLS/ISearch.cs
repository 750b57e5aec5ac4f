/*
 * Contract for a code search control that loads from a catalog helper, takes cont defects, sets a
 * profile font and keeps an ordered list of code shortcuts.
 */
using TORLATIX.WinCan.Standards;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.Common;

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    internal interface ISearch
    { 
        void LoadFromCatalogHelper(CatalogHelper catalog);
        void SetContDefects(List<Object> contDefects);
        void AddNewShortcut(string code);
        void RemoveShortcut(string code);
        void ShortcutMoveUp(string code);
        void ShortcutMoveDown(string code);
        void SetProfileFont(Font font);
    }
}
