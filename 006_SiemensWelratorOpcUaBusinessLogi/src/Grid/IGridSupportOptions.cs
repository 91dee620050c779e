/*
 * Looks up a supporting object by its Type and returns it as an untyped object.
 */
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid
{
    public interface IGridSupportOptions
    {
        object FindSupporter(Type supporter);
    }
}
