/*
 * Contract for sources that list special-mark resolution values.
 */
using System.Collections.Generic;

namespace VELLABEX.Domain.Base
{
    public interface ISpecialMarkForDict
    {
        List<string> GetSpecialMarksResolution();
    }
}
