/*
 * Contract for looking up and registering a grid container by data type.
 */
using System;

namespace TORLATIX.App.WinCan.VX
{
    internal interface IGridContainerUser
    {
        GridContainer GetGridContainer(Type dataType);

        void RegisterGridContainer(Type type, GridContainer grid);
    }
}
