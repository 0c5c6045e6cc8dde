/*
 * Side bar view model that extends the shared side bar function contract with text, configuration
 * and type lookups.
 */
using System;
using System.Collections.Generic;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Service;

namespace Valdavia.VstoAddin.Vsto
{
    public interface ISideBarViewModel : ISideBarFunction
    {
        string GetALanguageText(string srcText);

        object CurrentConfig { get; }

        List<Type> GetExtendHtmlMarkBaseTypeList();

    }
}
