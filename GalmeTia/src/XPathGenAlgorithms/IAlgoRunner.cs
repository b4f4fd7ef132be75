/*
 * Types shared by XPath generation algorithms: a status code, a result that pairs a status with an
 * XPath string, and a runner contract.
 */
using ElementFinder;
using ObsXPath.XPathGenDriver;

namespace XPathGenAlgorithms
{
    public enum AlgoState
    {
        /// <summary>
        /// Success is zero and every other state is negative, so m_s &lt; 0 catches all non-success
        /// results.
        /// </summary>
        Success            = 0,
        CannotApply        = -1,
        ElementTypeNotSuitable = -2,
        MultiSelect        = -3,
        Failed             = -4
    };

    public struct GenResult
    {
        public AlgoState m_s;
        public string m_strXPath;
    };

	public interface IAlgoRunner
	{
		XPathBuilder CreateNewBuilder();
		CXPathEvaluator.XPathValidationResult ValidateXPath(string strXPath);
	}
}
