/*
 * Sends each CYVIVEL trading operation as an HTTP POST with a form-encoded body and returns the
 * response text to the caller. Every public method follows one sequence: open a log scope on the
 * shared ALNORAServerLogger, build a fresh HttpDataRequest aimed at the configured CYVIVEL base
 * URL, turn the caller's args into a key=value string through ConvertPostDataToString, call Send,
 * and close the log scope in finally. All of them except LoginHttpRequest and VerifyHttpRequest
 * also pass LogRequest to the request as its logging callback, which writes the RestSharpLogInfo
 * it receives as indented JSON. The public methods differ only in the label given to StartLogging
 * and in whether that callback is set.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.ExceptionServices;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Http.TCRestSharp;
using TickerChartLive.Services.Trading.CYVIVEL;

namespace TickerChartLive.Loaders.Trading.CYVIVEL
{
    /// <summary>
    /// Thin wrappers for the CYVIVEL trading calls. Every method posts a form-encoded body to the
    /// same base URL, so the server can tell the operations apart only by the fields the caller
    /// puts in args. Each call builds its own HttpDataRequest and keeps no state between calls.
    /// Errors are logged and rethrown, never swallowed, and the raw response string is returned
    /// without parsing.
    /// </summary>
    public class CYVIVELHttpRequests
    {
          
    /// <summary>
    /// Serves as the template for every public method below. A change to how requests are built or
    /// how errors are handled has to be repeated in each copy, because no shared helper holds these
    /// steps.
    /// </summary>
    public string GetEncryptionKeyHttpRequest(Dictionary<string, object> args)
    {
      // StartLogging runs before the try, so if it throws, neither the catch nor the finally runs.
      // Once it returns, the finally's EndLogging is reached on both the success path and the
      // error path, which keeps the start and end calls paired.
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting GetEncryptionKeyHttpRequest");
      try
      {
        // A new request object is built on every call, so concurrent calls on one
        // CYVIVELHttpRequests instance share no request object.
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        // The base URL is looked up through AppConfiguration on every call instead of being stored
        // in a field.
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // Serialization runs inside the try. A null value or an unsupported value type in args
        // raises an exception here, and that exception is logged and rethrown like a send failure.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        // The method group becomes a callback bound to this instance. The request object decides
        // when to call it and what RestSharpLogInfo it passes.
        httpRequests.LoggingFunction = LogRequest;

        // The caller gets back exactly the string that Send produced. Any status or error the
        // server reports inside the body has to be detected by the caller.
        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        // ex.ToString() includes the exception type, message, stack trace and any inner
        // exceptions, so the log entry holds the full failure detail.
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        // Capture(ex).Throw() rethrows the same exception object and keeps its original stack
        // trace, with this rethrow point appended to it.
        ExceptionDispatchInfo.Capture(ex).Throw();
        // Execution never reaches this line, because Throw() does not return. C# still requires
        // every path of a string-returning method to return or throw, and Throw() is an ordinary
        // void call, so this statement is needed for the method to compile.
        throw;
      }
      finally
      {
        // EndLogging closes the scope opened by StartLogging. It runs after a successful Send has
        // produced its return value and also after the catch has rethrown.
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //Login.
    public string LoginHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting LoginHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        httpRequests.PostData = ConvertPostDataToString(args);
        // This body is the same as the first method's, except that no LoggingFunction is assigned.
        // LogRequest is therefore not passed to the request for this call.
        httpRequests.IgnoreExtraFields = true;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //Verify.
    public string VerifyHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting VerifyHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        httpRequests.PostData = ConvertPostDataToString(args);
        // As in LoginHttpRequest, no LoggingFunction is set here, so LogRequest is not given to
        // this request.
        httpRequests.IgnoreExtraFields = true;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //Logout.
    public string LogoutHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting LogoutHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        // From this method on, every wrapper sets LogRequest as the callback, matching
        // GetEncryptionKeyHttpRequest.
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //GetPortfolios.
    public string GetPortfoliosHttpRequest(Dictionary<string, object> args)
    {
      // The label passed to StartLogging is the only thing that tells this call apart in the logs.
      // The request built afterwards is the same as in the other wrappers.
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting GetPortfoliosHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //GetPortfolioHoldings.
    public string GetPortfolioHoldingsHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting GetPortfolioHoldingsHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // Whatever identifies the portfolio whose holdings are wanted must already be among the
        // args entries. This method adds no fields of its own.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //GetCashAccountBuyingPower.
    public string GetCashAccountBuyingPowerHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting GetCashAccountBuyingPowerHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // Any numeric field has to be put into args as a string. ConvertPostDataToString accepts
        // only string, List<string> and bool values, and rejects int or decimal values with an
        // exception.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //OrderSearchInquiry.
    public string OrderSearchInquiryHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting OrderSearchInquiryHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // A field that must appear several times in the body can be given as a List<string>. Each
        // item then becomes its own key=value pair under the same key.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //ListOpenOrders.
    public string ListOpenOrdersHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting ListOpenOrdersHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //GetOrderDetails.
    public string GetOrderDetailsHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting GetOrderDetailsHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //NewOrder validation.
    public string ValidateNewOrderHttpRequest(Dictionary<string, object> args)
    {
      // Nothing in this class makes validation come before ConfirmNewOrderHttpRequest. The order
      // of calls is left entirely to the caller.
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting ValidateNewOrderHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //NewOrder confirmation.
    public string ConfirmNewOrderHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting ConfirmNewOrderHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // The request is built the same way as for validation. Any value that ties the
        // confirmation to an earlier validation has to be carried in args by the caller.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //Evaluating maximum quantity.
    public string EvaluatingMaximumQuantityHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting EvaluatingMaximumQuantityHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // A bool value in args is sent through bool.ToString(), so the body carries True or False
        // with a capital first letter, not lowercase.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //GetOrderToModifyInfo.
    public string GetOrderToModifyInfoHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting GetOrderToModifyInfoHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // The args dictionary is only read while being serialized. The caller's dictionary is not
        // changed and can be reused for later calls.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //ModifyOrder.
    public string ModifyOrderHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting ModifyOrderHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // Because a new request is built here, a modify call does not depend on any earlier
        // GetOrderToModifyInfoHttpRequest call made through this instance.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //CancelOrderConfirmation.
    public string CancelOrderConfirmationHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting CancelOrderConfirmationHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // A failure in Send leaves the logged exception text as the only record this method
        // writes. The response body, if one was received, is not logged here.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //KeepAlive.
    public string KeepAliveHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting KeepAliveHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // A periodic caller can use this method like the others. Each call opens and closes its
        // own log scope and builds its own request.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    //CashTransferFromPortfolio.
    public string CashTransferFromPortfolioHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting CashTransferFromPortfolioHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        // As with the other wrappers, an empty args dictionary is still sent, and the body is then
        // an empty string.
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }


    /// <summary>
    /// Uses the same request sequence as the other wrappers, including the LogRequest callback. It
    /// has no marker comment above it, unlike its neighbours.
    /// </summary>
    public string CashTransferBetweenPortfoliosHttpRequest(Dictionary<string, object> args)
    {
      ALNORAServerLogger.Instance.StartLogging("CYVIVEL: Starting CashTransferBetweenPortfoliosHttpRequest");
      try
      {
        var httpRequests = new HttpDataRequest();
        httpRequests.RequestMethod = RequestMethod.POST;
        httpRequests.ContentType = RequestContentType.FORM;
        httpRequests.BaseURL = AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        httpRequests.PostData = ConvertPostDataToString(args);
        httpRequests.IgnoreExtraFields = true;
        httpRequests.LoggingFunction = LogRequest;

        return httpRequests.Send();
      }
      catch (Exception ex)
      {
        ALNORAServerLogger.Instance.LogErrorMessage(ex.ToString());
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw;
      }
      finally
      {
        ALNORAServerLogger.Instance.EndLogging();
      }
    }

    //---------------------------------------------.
    private string ConvertPostDataToString(Dictionary<string, object> args)
    {
      // Each entry here is one encoded key=value pair. A List<string> value adds one entry per
      // item, and an empty list adds none.
      var parts = new List<string>();

      // The value's type is tested with exact type equality, so a subclass of List<string>, a
      // string[] or an int falls through to the exception below. A null value makes GetType throw
      // a NullReferenceException before any branch is tested. Keys and values are encoded with
      // WebUtility.UrlEncode, which turns spaces into plus signs. For example, {a:"x y",
      // b:["1","2"], c:true} gives a=x+y&b=1&b=2&c=True, with pairs in the dictionary's
      // enumeration order.
      foreach (var keyValuePair in args)
        if (keyValuePair.Value.GetType() == typeof(List<string>))
          foreach (string value in (List<string>)keyValuePair.Value)
            parts.Add($"{WebUtility.UrlEncode(keyValuePair.Key)}={WebUtility.UrlEncode(value)}");
        else if (keyValuePair.Value.GetType() == typeof(string))
          parts.Add($"{WebUtility.UrlEncode(keyValuePair.Key)}={WebUtility.UrlEncode((string)keyValuePair.Value)}");
        else if (keyValuePair.Value.GetType() == typeof(bool))
          parts.Add($"{WebUtility.UrlEncode(keyValuePair.Key)}={WebUtility.UrlEncode(keyValuePair.Value.ToString())}");
        else
          throw new Exception("Unexpected data type");

      // Joining with ampersands gives a body like a=1&b=2. An empty dictionary, or one holding
      // only empty lists, yields an empty string, and no leading or trailing ampersand is ever
      // produced.
      return string.Join("&", parts.ToArray());
    }

    // Helper method to log a web service call
    private void LogRequest(RestSharpLogInfo loggingInfo)
    {
      // Every property of the log info object is serialized with Newtonsoft.Json as indented JSON
      // and passed to LogInfoLocally. A property that Json.NET cannot serialize makes this
      // callback throw, and what happens next depends on how HttpDataRequest calls it.
      ALNORAServerLogger.Instance.LogInfoLocally(Newtonsoft.Json.JsonConvert.SerializeObject(loggingInfo, Newtonsoft.Json.Formatting.Indented));
    }
  }
}
