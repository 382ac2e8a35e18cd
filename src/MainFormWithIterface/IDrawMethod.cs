using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    /// <summary>A draw method: the family names that it draws, and the action that draws one member from its parameters.</summary>
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}
