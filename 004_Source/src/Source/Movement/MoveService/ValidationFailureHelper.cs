using Sage.Diagnostics;
using System.Reflection;
using System.Resources;

namespace Sage.Business.CRE
{
   /// <summary>
   /// Writes validation failures to a section, with context lines placed at each failure's row to
   /// show the rows that led to it.
   /// </summary>
   internal class ValidationFailureHelper
   {
      public ValidationFailureHelper(ISectionWithLines validationFailures)
      {
         _validationFailures = validationFailures;
         _resourceManager = new ResourceManager("Sage.Business.CRE.StringTable", Assembly.GetExecutingAssembly());
      }

      //------------------------------------------------------------
      // Add the first information regarding the current failure 
      // and record the row it was added to, in this case 'index'.  That way
      // we can call back and easily insert context without starting in the beginning.
      public void AddFailure(string failureMessage, string description)
      {
         ArgumentValidator.ValidateNonEmptyString(failureMessage, "failureMessage", GetType().Name);
         ArgumentValidator.ValidateNonEmptyString(description, "description", GetType().Name);

         ISection section = _validationFailures as ISection;
         // A blank line separates failures; none precedes the first.
         if (section.GetRowCount() > 0)
         {
            _validationFailures.AddBlankLine();
         }

         string message = string.Format(_resourceManager.GetString("FAILURE"),
            FormattingService.ModifyString(description, FormattingService.Modifier.Quote),
            failureMessage);
         _validationFailures.AddLine(message);
         _previousDescription = description;
         // The row of the failure line just added. Every AddContext inserts at this same row, so
         // the latest context ends up first. E.g. with the failure at row 4, the first context
         // goes to 4 and pushes the failure to 5, and the second goes to 4 again.
         _index = section.GetRowCount() - 1;
      }

      //------------------------------------------------------------
      // Call to this after AddFailure is called to provide more context into what 
      // went wrong during a validation.
      public void AddContext(string description)
      {
         // Call only after AddFailure. Each context pairs the new description with the previous
         // one, so calls must run from the failing row outward.
         ArgumentValidator.ValidateNonEmptyString(description, "description", GetType().Name);

         string context = string.Format(_resourceManager.GetString("CONTEXT"),
            FormattingService.ModifyString(description, FormattingService.Modifier.Quote),
            _previousDescription);
         _validationFailures.InsertLine(_index, context);
         _previousDescription = description;
      }

      private ISectionWithLines _validationFailures;
      private int _index;
      private string _previousDescription = string.Empty;
      private ResourceManager _resourceManager;
   }
}
