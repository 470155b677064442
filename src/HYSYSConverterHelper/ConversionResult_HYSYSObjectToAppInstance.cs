/*
 * A HYSYS-object-to-application-instance conversion result that adds nothing to its base.
 */
using CommonHelper;
using SulsimObjects;

namespace HYSYSConverterHelper
{
    class ConversionResult_HYSYSObjectToAppInstance : ConversionResult
    {
     
    }
}
