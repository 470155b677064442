// Namespaces that files import but use nothing from. A namespace declaration is enough for the
// using directive to compile.

namespace SulsimObjects.Templates
{
}

namespace SulsimObjects.SulfurObjects
{
}

namespace HYSYSObjects.Stream
{
}

namespace HYSYSObjects.Templates
{
}

namespace HYSYSObjects.HXCLibraryObjects.HYSYSShellAndTubeObjects
{
}

namespace CommonHelper.SequenceFunctionNameDefine
{
}

namespace CommonHelper.MessageOpreation
{
}

namespace CommonHelper.SulsimObjectHelpers
{
}

namespace UpdateSulsimNodeHelper
{
}

namespace HYSYSConverterHelper.SrubaseDataCreatorHelper
{
}
