/*
 * Business error whose message names a parameter that is missing or mistyped.
 */
using Volo.Abp;

namespace QuaviNia.XTime.Site.Exceptions;

public class ParameterTypeErrorException(string parameterName) : BusinessException($"{parameterName} is missing or of the wrong type");
