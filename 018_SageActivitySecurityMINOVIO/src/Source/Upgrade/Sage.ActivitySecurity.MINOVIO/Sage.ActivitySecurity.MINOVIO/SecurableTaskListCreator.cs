/*
 * Builds the fixed list of security upgrade tasks. Each private factory method creates one
 * SecurableTask, fills it with literal values and returns it. CreateSecurableTaskList calls 25 of
 * these factories in a set sequence and adds each result to a new SecurableTaskList. The class has
 * no fields, so calls share no state and every call yields a fresh list. UpgradeTaskId sorts the
 * tasks into kinds: 0 marks tasks that define an activity along with its category, parent category
 * and relative ordering; 4 marks AP tasks that give display names and category descriptions with
 * no parent or ordering; 1 and 2 mark tasks that carry only names.
 */
using System;
using Sage.LS1.ASBS;

namespace Sage.MINOVIO.Security.Upgrade
{
    /// <summary>
    /// The factories read and write nothing outside their own local task. Only the sequence in
    /// CreateSecurableTaskList decides where each task sits in the resulting list.
    /// </summary>
    public sealed class SecurableTaskListCreator
    {
        /// <summary>
        /// A new list is built on each call, and tasks are added in the order written below. That
        /// order matters in at least one place: CreatePJUpdateJobEstimateApprovedTask uses, as its
        /// parent, the category name set by CreatePJUpdateJobEstimateTask, and that task is added
        /// one line earlier.
        /// </summary>
        public SecurableTaskList CreateSecurableTaskList()
        {
            SecurableTaskList siteTaskList = new SecurableTaskList();

            siteTaskList.AddTask(CreatePJMoveJobsTask());
            siteTaskList.AddTask(CreateGLMoveNewToNewTask());
            siteTaskList.AddTask(RemoveFSSettingsTask());
            siteTaskList.AddTask(UpdatePJFinalizeFieldReports());
            siteTaskList.AddTask(CreatePJFieldReportsSendTimeToPRTask());
            siteTaskList.AddTask(CreateDMManageOverridesTask());
            siteTaskList.AddTask(CreatePRFederalEfileTask());
            siteTaskList.AddTask(CreatePRStateEfileTask());
            siteTaskList.AddTask(CreatePRCanadianEfileTask());
            siteTaskList.AddTask(CreateAP1099EfileTask());
            siteTaskList.AddTask(CreateAPT5018EfileTask());
            siteTaskList.AddTask(CreatePM1099EfileTask());
            // This comes before the next line, whose task uses this task's
            // NewActivityCategoryName, "Project Management Allow Update Job Estimate", as its
            // ParentActivityCategoryName. Swapping the two lines would put the child ahead of its
            // parent in the list.
            siteTaskList.AddTask(CreatePJUpdateJobEstimateTask());
            siteTaskList.AddTask(CreatePJUpdateJobEstimateApprovedTask());
            siteTaskList.AddTask(CreateAPRecordPaymentsByCreditCardTask());
            siteTaskList.AddTask(CreateAPVerifyStatementBalanceTask());
            siteTaskList.AddTask(CreateAPSetupCreditCardsTask());
            // The next four tasks all use UpgradeTaskId 4 and are kept together. They sit between
            // the AP credit card setup task and the PR HR forms task.
            siteTaskList.AddTask(RenameAPVoidChecksTask());
            siteTaskList.AddTask(RenameAPMoveChecksTask());
            siteTaskList.AddTask(RenameAPMoveChecksCurrentToHistoryTask());
            siteTaskList.AddTask(RenameAPMoveChecksHistoryToHistoryTask());
            siteTaskList.AddTask(CreatePRGenerateHRFormsTask());
            siteTaskList.AddTask(CreateAPTaxablePaymentsReportTask());
            siteTaskList.AddTask(CreateAPRecalculate1099TotalsTask());
            siteTaskList.AddTask(CreatePRSuperStreamFundsTask());

            return siteTaskList;
        }

        //This task creates a new unnested security activity for the activity
        //"PJ > Move Jobs" in order to facilitate its transfer to Duel Customizations

        private SecurableTask CreatePJMoveJobsTask()
        {
            // Sets every field a create task uses: identity (abbreviation, task ID, names), the
            // application category, the new category, its ordering and its parent. NewTaskID 7010
            // is also given by RenameAPMoveChecksCurrentToHistoryTask, there under AP rather than
            // PJ, so the ID alone does not single out one task.
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "PJ";
            task.NewTaskID = "7010";
            task.NewActivityName = "PJ > Move Jobs";
            // The display name holds a bracketed token where the activity name has the words Jobs
            // and PJ. NewActivityName and NewActivityDescription keep the plain text.
            task.NewActivityDisplayName = "Move [16IP]";
            task.NewActivityDescription = "PJ > Move Jobs";

            task.ApplicationActivityCategoryName = "Project Management Application";
            task.NewActivityCategoryName = "Project Management Move Jobs";
            task.NewActivityCategoryDisplayName = "Move [16IP]";
            task.NewActivityCategoryDescription = "Project Management Move Jobs";
            task.NewActivityCategoryRelativeOrdering = 1;
            task.ParentActivityCategoryName = "Project Management Tools";

            return task;
        }

        //This task creates a new unnested security activity for the activity
        //"GL > Move Transactions > New to New" in order to facilitate its transfer to Duel Customizations

        private SecurableTask CreateGLMoveNewToNewTask()
        {
            // This has the same shape as the PJ move task: a single activity in its own category,
            // nested under General Ledger Move Transactions at ordering 1. The display names drop
            // the "GL > Move Transactions" prefix that NewActivityName and NewActivityDescription
            // keep.
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "GL";
            task.NewTaskID = "7008";
            task.NewActivityName = "GL > Move Transactions > New to New";
            task.NewActivityDisplayName = "New to New";
            task.NewActivityDescription = "GL > Move Transactions > New to New";

            task.ApplicationActivityCategoryName = "General Ledger Application";
            task.NewActivityCategoryName = "General Ledger New to New";
            task.NewActivityCategoryDisplayName = "New to New";
            task.NewActivityCategoryDescription = "General Ledger New to New";
            task.NewActivityCategoryRelativeOrdering = 1;
            task.ParentActivityCategoryName = "General Ledger Move Transactions";

            return task;
        }

        //This task removes the Activity Categories that no longer have
        //any activities associated with them.

        private SecurableTask RemoveFSSettingsTask()
        {
            // Only the category name, the activity name and the task ID are set. No
            // ApplicationAbbreviation, NewTaskID, display names, ordering or parent are given, so
            // those properties keep whatever SecurableTask assigns by default.
            SecurableTask task = new SecurableTask();

            task.NewActivityCategoryName = "Fin Stmt Designer Settings";
            task.NewActivityName = "FS > Settings";

            //This is a new field added to exclude security records from the 
            //personalization tables by setting their UpgradeID to 2
            task.UpgradeTaskId = 2;

            return task;
        }

        //This task updates the ActivityName and the Description fields 
        //to cut off @IPs. These fields have max lenght of 50. Was getting
        //error when trying to upgrade the security tables

        private SecurableTask UpdatePJFinalizeFieldReports()
        {
            // Only NewActivityCategoryName and UpgradeTaskId are set; no activity fields,
            // abbreviation or parent. The category name "Project Management Finalize Field
            // Reports" is 41 characters long.
            SecurableTask task = new SecurableTask();

            task.NewActivityCategoryName = "Project Management Finalize Field Reports";

            //This is a new field added to exclude security records from the 
            //personalization tables by setting their UpgradeID to 1
            task.UpgradeTaskId = 1;

            return task;
        }

        /// <summary>
        /// This task initially creates an empty category under PJ > Field Reports.
        /// This empty category is later used to move the Send Time To Payroll 
        /// activity from the custom category.
        /// </summary>
        private SecurableTask CreatePJFieldReportsSendTimeToPRTask()
        {
            // Unlike the other create tasks, NewActivityName has no application prefix; the "PJ >
            // Field Reports >" path appears only in NewActivityDescription. The task ID is 3420,
            // and the category sits at ordering 1 under Project Management Field Reports.
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "PJ";
            task.NewTaskID = "3420";
            task.NewActivityName = "Send Time to Payroll";
            task.NewActivityDisplayName = "Send Time to Payroll";
            task.NewActivityDescription = "PJ > Field Reports > Send Time to Payroll";

            task.ApplicationActivityCategoryName = "Project Management Application";
            task.NewActivityCategoryName = "Project Management Send Time to Payroll";
            task.NewActivityCategoryDisplayName = "Send Time to Payroll";
            task.NewActivityCategoryDescription = "Project Management Send Time to Payroll";
            task.NewActivityCategoryRelativeOrdering = 1;
            task.ParentActivityCategoryName = "Project Management Field Reports";

            return task;
        }

        /// <summary>
        /// This category becomes the parent of the task from the next factory, placed at ordering 3
        /// within Project Management Change Requests. The activity name includes "Change Request",
        /// which the category name and the display names leave out.
        /// </summary>
        private SecurableTask CreatePJUpdateJobEstimateTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "PJ";
            task.NewTaskID = "15208";
            task.NewActivityName = "PJ > Allow Change Request Update Job Estimate";
            task.NewActivityDisplayName = "Allow Update [16I] Estimate";
            task.NewActivityDescription = "PJ Allow Change Request Update Job Estimate";

            task.ApplicationActivityCategoryName = "Project Management Application";
            task.NewActivityCategoryName = "Project Management Allow Update Job Estimate";
            task.NewActivityCategoryDisplayName = "Allow Update [16I] Estimate";
            task.NewActivityCategoryDescription = "Project Management Allow Update Job Estimate";
            task.NewActivityCategoryRelativeOrdering = 3;
            task.ParentActivityCategoryName = "Project Management Change Requests";
            // Only this task and CreatePJUpdateJobEstimateApprovedTask set this flag to true.
            // Every other task in this class leaves it at the SecurableTask default.
            task.DefaultCheckStateToParentalValue = true;

            return task;
        }

        /// <summary>
        /// This nests a second level below Change Requests, under the category set by
        /// CreatePJUpdateJobEstimateTask. Ordering 1 is the only ordering this class assigns under
        /// that parent.
        /// </summary>
        private SecurableTask CreatePJUpdateJobEstimateApprovedTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "PJ";
            task.NewTaskID = "15209";
            task.NewActivityName = "PJ > Allow Change Request Update Job Estimate Approved";
            task.NewActivityDisplayName = "Allow Update [16I] Estimate Approved";
            task.NewActivityDescription = "PJ Allow Change Request Update Job Estimate Approved";

            task.ApplicationActivityCategoryName = "Project Management Application";
            task.NewActivityCategoryName = "Project Management Allow Update Job Estimate Approved";
            task.NewActivityCategoryDisplayName = "Allow Update [16I] Estimate Approved";
            task.NewActivityCategoryDescription = "Project Management Allow Update Job Estimate Approved";
            task.NewActivityCategoryRelativeOrdering = 1;
            // This copies, character for character, the NewActivityCategoryName set in
            // CreatePJUpdateJobEstimateTask. Editing either string without the other breaks the
            // link between the two tasks.
            task.ParentActivityCategoryName = "Project Management Allow Update Job Estimate";
            task.DefaultCheckStateToParentalValue = true;

            return task;
        }

        /// <summary>
        /// NewTaskID is 1 here, far below the other IDs, which run from 3100 to 15209. "Document
        /// Management" serves as both the application category and the parent, so the new category
        /// hangs directly off the application category at ordering 5. Every other create task uses
        /// a sub-category as its parent.
        /// </summary>
        private SecurableTask CreateDMManageOverridesTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "DM";
            task.NewTaskID = "1";
            task.NewActivityName = "DM > Rules Based Routing > Manage Overrides";
            task.NewActivityDisplayName = "Manage Overrides";
            task.NewActivityDescription = "DM > Rules Based Routing > Manage Overrides";

            task.ApplicationActivityCategoryName = "Document Management";
            task.NewActivityCategoryName = "DM Manage Overrides";
            task.NewActivityCategoryDisplayName = "Manage Overrides";
            task.NewActivityCategoryDescription = "Document Management Manage Overrides";
            task.NewActivityCategoryRelativeOrdering = 5;
            task.ParentActivityCategoryName = "Document Management";

            return task;
        }

        /// <summary>
        /// Four create tasks sit under Payroll Tasks, with orderings State 12, Federal 15, Canadian
        /// 16 and HR Forms 21; sorting on these values gives State, Federal, Canadian, HR Forms.
        /// The category description leaves out the Payroll prefix that the category name carries.
        /// </summary>
        private SecurableTask CreatePRFederalEfileTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "PR";
            task.NewTaskID = "3149";
            task.NewActivityName = "PR > Federal eFile and Reporting";
            task.NewActivityDisplayName = "Federal eFile and Reporting";
            task.NewActivityDescription = "PR > Federal eFile and Reporting";

            task.ApplicationActivityCategoryName = "Payroll Application";
            task.NewActivityCategoryName = "Payroll Federal eFile and Reporting";
            task.NewActivityCategoryDisplayName = "Federal eFile and Reporting";
            task.NewActivityCategoryDescription = "Federal eFile and Reporting";
            task.NewActivityCategoryRelativeOrdering = 15;
            task.ParentActivityCategoryName = "Payroll Tasks";

            return task;
        }

        /// <summary>
        /// Task ID 3129 is below the federal 3149 and Canadian 3148 IDs, yet the list adds State
        /// after Federal. List position follows CreateSecurableTaskList, not the task IDs.
        /// </summary>
        private SecurableTask CreatePRStateEfileTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "PR";
            task.NewTaskID = "3129";
            task.NewActivityName = "PR > State eFile and Reporting";
            task.NewActivityDisplayName = "State eFile and Reporting";
            task.NewActivityDescription = "PR > State eFile and Reporting";

            task.ApplicationActivityCategoryName = "Payroll Application";
            task.NewActivityCategoryName = "Payroll State eFile and Reporting";
            task.NewActivityCategoryDisplayName = "State eFile and Reporting";
            task.NewActivityCategoryDescription = "State eFile and Reporting";
            task.NewActivityCategoryRelativeOrdering = 12;
            task.ParentActivityCategoryName = "Payroll Tasks";

            return task;
        }

        /// <summary>
        /// The activity name and activity display name say only "eFile and Reporting". The word
        /// Canadian appears only in the category name, the category display name and the category
        /// description, and that is what sets this category apart from the federal and state ones.
        /// </summary>
        private SecurableTask CreatePRCanadianEfileTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "PR";
            task.NewTaskID = "3148";
            task.NewActivityName = "PR > eFile and Reporting";
            task.NewActivityDisplayName = "eFile and Reporting";
            task.NewActivityDescription = "PR > eFile and Reporting";

            task.ApplicationActivityCategoryName = "Payroll Application";
            task.NewActivityCategoryName = "Payroll Canadian eFile and Reporting";
            task.NewActivityCategoryDisplayName = "Canadian eFile and Reporting";
            task.NewActivityCategoryDescription = "Canadian eFile and Reporting";
            task.NewActivityCategoryRelativeOrdering = 16;
            task.ParentActivityCategoryName = "Payroll Tasks";

            return task;
        }

        /// <summary>
        /// Five AP create tasks sit under Accounts Payable Tasks, with orderings Record Payments By
        /// Credit Card 7, Verify Statement Balance 8, Taxable Payments Report 15, 1099 eFile 16 and
        /// T5018 eFile 17. No two of them share a value.
        /// </summary>
        private SecurableTask CreateAP1099EfileTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "AP";
            task.NewTaskID = "3133";
            task.NewActivityName = "AP > eFile Form 1099 (USA)";
            task.NewActivityDisplayName = "eFile Form 1099 (USA)";
            task.NewActivityDescription = "AP > eFile Form 1099 (USA)";

            task.ApplicationActivityCategoryName = "Accounts Payable Application";
            task.NewActivityCategoryName = "Accounts Payable eFile Form 1099 (USA)";
            task.NewActivityCategoryDisplayName = "eFile Form 1099 (USA)";
            task.NewActivityCategoryDescription = "eFile Form 1099 (USA)";
            task.NewActivityCategoryRelativeOrdering = 16;
            task.ParentActivityCategoryName = "Accounts Payable Tasks";

            return task;
        }

        /// <summary>
        /// This mirrors the 1099 task with the form and country swapped: task ID 3135 against 3133,
        /// and ordering 17 against 16. That makes it the next value after the 1099 category under
        /// the same parent.
        /// </summary>
        private SecurableTask CreateAPT5018EfileTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "AP";
            task.NewTaskID = "3135";
            task.NewActivityName = "AP > eFile Form T5018 (CAN)";
            task.NewActivityDisplayName = "eFile Form T5018 (CAN)";
            task.NewActivityDescription = "AP > eFile Form T5018 (CAN)";

            task.ApplicationActivityCategoryName = "Accounts Payable Application";
            task.NewActivityCategoryName = "Accounts Payable eFile Form T5018 (CAN)";
            task.NewActivityCategoryDisplayName = "eFile Form T5018 (CAN)";
            task.NewActivityCategoryDescription = "eFile Form T5018 (CAN)";
            task.NewActivityCategoryRelativeOrdering = 17;
            task.ParentActivityCategoryName = "Accounts Payable Tasks";

            return task;
        }

        /// <summary>
        /// This is a Property Management task at ordering 13 under Property Management Tasks. The
        /// category description begins with a bracketed token where the category name has the word
        /// Property, while both display names keep plain text.
        /// </summary>
        private SecurableTask CreatePM1099EfileTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "PM";
            task.NewTaskID = "3490";
            task.NewActivityName = "PM > eFile Form 1099";
            task.NewActivityDisplayName = "eFile Form 1099";
            task.NewActivityDescription = "PM > eFile Form 1099";

            task.ApplicationActivityCategoryName = "Property Management Application";
            task.NewActivityCategoryName = "Property Management eFile Form 1099";
            task.NewActivityCategoryDisplayName = "eFile Form 1099";
            task.NewActivityCategoryDescription = "[400I] Management eFile Form 1099";
            task.NewActivityCategoryRelativeOrdering = 13;
            task.ParentActivityCategoryName = "Property Management Tasks";

            return task;
        }

        /// <summary>
        /// This sits at ordering 7 under Accounts Payable Tasks. CreateAPSetupCreditCardsTask also
        /// uses 7, but under Accounts Payable Setup, so the two values belong to different parents.
        /// Both display names use a bracketed token where the activity name says "Credit Card".
        /// </summary>
        private SecurableTask CreateAPRecordPaymentsByCreditCardTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "AP";
            task.NewTaskID = "3115";
            task.NewActivityName = "AP > Record Payments By Credit Card";
            task.NewActivityDisplayName = "Record Payments By [200I]";
            task.NewActivityDescription = "AP > Record Payments By Credit Card";

            task.ApplicationActivityCategoryName = "Accounts Payable Application";
            task.NewActivityCategoryName = "Accounts Payable Record Payments By Credit Card";
            task.NewActivityCategoryDisplayName = "Record Payments By [200I]";
            task.NewActivityCategoryDescription = "Accounts Payable Record Payments By [200I]";
            task.NewActivityCategoryRelativeOrdering = 7;
            task.ParentActivityCategoryName = "Accounts Payable Tasks";

            return task;
        }

        /// <summary>
        /// Ordering 8 places this one after Record Payments By Credit Card under the same parent.
        /// CreateAPRecalculate1099TotalsTask also uses 8, but under Accounts Payable Tools.
        /// </summary>
        private SecurableTask CreateAPVerifyStatementBalanceTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "AP";
            task.NewTaskID = "3117";
            task.NewActivityName = "AP > Verify Statement Balance";
            task.NewActivityDisplayName = "Verify Statement Balance";
            task.NewActivityDescription = "AP > Verify Statement Balance";

            task.ApplicationActivityCategoryName = "Accounts Payable Application";
            task.NewActivityCategoryName = "Accounts Payable Verify Statement Balance";
            task.NewActivityCategoryDisplayName = "Verify Statement Balance";
            task.NewActivityCategoryDescription = "Accounts Payable Verify Statement Balance";
            task.NewActivityCategoryRelativeOrdering = 8;
            task.ParentActivityCategoryName = "Accounts Payable Tasks";

            return task;
        }

        /// <summary>
        /// This has task ID 4700 and sits under Accounts Payable Setup at ordering 7. The category
        /// display name is the bracketed token alone, and the activity display name prefixes that
        /// token with "Setup".
        /// </summary>
        private SecurableTask CreateAPSetupCreditCardsTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "AP";
            task.NewTaskID = "4700";
            task.NewActivityName = "AP > Credit Cards";
            task.NewActivityDisplayName = "Setup [200IP]";
            task.NewActivityDescription = "AP > Credit Cards";

            task.ApplicationActivityCategoryName = "Accounts Payable Application";
            task.NewActivityCategoryName = "Accounts Payable Setup Credit Cards";
            task.NewActivityCategoryDisplayName = "[200IP]";
            task.NewActivityCategoryDescription = "Accounts Payable Setup [200IP]";
            task.NewActivityCategoryRelativeOrdering = 7;
            task.ParentActivityCategoryName = "Accounts Payable Setup";

            return task;
        }

        /// <summary>
        /// The name fields keep the word Checks, and only the display names and the category
        /// description say Payments. No activity description, ordering or parent category is set.
        /// </summary>
        private SecurableTask RenameAPVoidChecksTask()
        {
            SecurableTask task = new SecurableTask();

            // All four tasks with UpgradeTaskId 4 set ApplicationActivityCategoryName to "Accounts
            // Payable Application".
            task.UpgradeTaskId = 4;
            task.ApplicationAbbreviation = "AP";
            task.NewTaskID = "3100";
            task.NewActivityName = "AP > Void Checks";
            task.NewActivityDisplayName = "Void Payments";

            task.ApplicationActivityCategoryName = "Accounts Payable Application";
            task.NewActivityCategoryName = "Accounts Payable Void Checks";
            task.NewActivityCategoryDisplayName = "Void Payments";
            task.NewActivityCategoryDescription = "Accounts Payable Void Payments";

            return task;
        }

        /// <summary>
        /// Only the category is touched: no abbreviation, task ID or activity fields are set, so
        /// this task carries no activity. The category display name becomes "Payments" alone.
        /// </summary>
        private SecurableTask RenameAPMoveChecksTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 4;

            task.ApplicationActivityCategoryName = "Accounts Payable Application";
            task.NewActivityCategoryName = "Accounts Payable Move Checks";
            task.NewActivityCategoryDisplayName = "Payments";
            task.NewActivityCategoryDescription = "Accounts Payable Move Payments";

            return task;
        }

        /// <summary>
        /// Task ID 7010 repeats the ID from CreatePJMoveJobsTask, here paired with AP. The activity
        /// display name spells out the full move, while the category display name is just "Current
        /// to History".
        /// </summary>
        private SecurableTask RenameAPMoveChecksCurrentToHistoryTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 4;
            task.ApplicationAbbreviation = "AP";
            task.NewTaskID = "7010";
            task.NewActivityName = "AP > Move > Checks > Current to History";
            task.NewActivityDisplayName = "Move Payments Current to History";

            task.ApplicationActivityCategoryName = "Accounts Payable Application";
            task.NewActivityCategoryName = "Accounts Payable Move Checks Current to History";
            task.NewActivityCategoryDisplayName = "Current to History";
            task.NewActivityCategoryDescription = "Accounts Payable Move Payments Current to History";

            return task;
        }

        /// <summary>
        /// This follows the same pattern as the current-to-history task, with ID 7020. The two
        /// differ only in the source side of the move (Current versus History) and in the ID.
        /// </summary>
        private SecurableTask RenameAPMoveChecksHistoryToHistoryTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 4;
            task.ApplicationAbbreviation = "AP";
            task.NewTaskID = "7020";
            task.NewActivityName = "AP > Move > Checks > History to History";
            task.NewActivityDisplayName = "Move Payments History to History";

            task.ApplicationActivityCategoryName = "Accounts Payable Application";
            task.NewActivityCategoryName = "Accounts Payable Move Checks History to History";
            task.NewActivityCategoryDisplayName = "History to History";
            task.NewActivityCategoryDescription = "Accounts Payable Move Payments History to History";

            return task;
        }

        /// <summary>
        /// Ordering 21 is the highest among the Payroll Tasks categories in this class, above
        /// Canadian at 16. The category description uses the PR abbreviation where the category
        /// name spells out Payroll.
        /// </summary>
        private SecurableTask CreatePRGenerateHRFormsTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "PR";
            task.NewTaskID = "3180";
            task.NewActivityName = "PR > Generate HR Forms";
            task.NewActivityDisplayName = "Generate HR Forms";
            task.NewActivityDescription = "PR > Generate HR Forms";

            task.ApplicationActivityCategoryName = "Payroll Application";
            task.NewActivityCategoryName = "Payroll Generate HR Forms";
            task.NewActivityCategoryDisplayName = "Generate HR Forms";
            task.NewActivityCategoryDescription = "PR Generate HR Forms";
            task.NewActivityCategoryRelativeOrdering = 21;
            task.ParentActivityCategoryName = "Payroll Tasks";

            return task;
        }

		/// <summary>
		/// This has task ID 3137 and sits at ordering 15 under Accounts Payable Tasks. That puts it
		/// just below the 1099 eFile category at 16.
		/// </summary>
		private SecurableTask CreateAPTaxablePaymentsReportTask()
		{
			SecurableTask task = new SecurableTask();

			task.UpgradeTaskId = 0;
			task.ApplicationAbbreviation = "AP";
			task.NewTaskID = "3137";
			task.NewActivityName = "AP > Generate Taxable Payments Report";
			task.NewActivityDisplayName = "Generate Taxable Payments Report";
			task.NewActivityDescription = "AP > Generate Taxable Payments Report";

			task.ApplicationActivityCategoryName = "Accounts Payable Application";
			task.NewActivityCategoryName = "Accounts Payable Generate Taxable Payments Report";
			task.NewActivityCategoryDisplayName = "Generate Taxable Payments Report";
			task.NewActivityCategoryDescription = "Accounts Payable Generate Taxable Payments Report";
			task.NewActivityCategoryRelativeOrdering = 15;
			task.ParentActivityCategoryName = "Accounts Payable Tasks";

			return task;
		}

        /// <summary>
        /// Only UpgradeTaskId is set, to 3, the sole use of that value in this class; every name
        /// property is left at its default.
        /// </summary>
        private SecurableTask UpdateLogTypeFilter()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 3;

            return task;
        }

        //This task creates a new unnested security activity for the activity
        //"AP > Recalculate [128I] Totals" in order to facilitate its transfer to Duel Customizations
        private SecurableTask CreateAPRecalculate1099TotalsTask()
        {
            // This sits under Accounts Payable Tools at ordering 8. The bracketed token stands in
            // for the form number in every name field, including NewActivityName, whereas the AP
            // 1099 eFile task spells the number out.
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "AP";
            task.NewTaskID = "7096";
            task.NewActivityName = "AP > Recalculate [128I] Totals";
            task.NewActivityDisplayName = "Recalculate [128I] Totals";
            task.NewActivityDescription = "AP > Recalculate [128I] Totals";

            task.ApplicationActivityCategoryName = "Accounts Payable Application";
            task.NewActivityCategoryName = "Accounts Payable Recalculate [128I] Totals";
            task.NewActivityCategoryDisplayName = "Recalculate [128I] Totals";
            task.NewActivityCategoryDescription = "Accounts Payable Recalculate [128I] Totals";
            task.NewActivityCategoryRelativeOrdering = 8;
            task.ParentActivityCategoryName = "Accounts Payable Tools";

            return task;
        }

        /// <summary>
        /// This is the only task in this class with Payroll Setup as its parent; it uses ordering 8
        /// and task ID 4095.
        /// </summary>
        private SecurableTask CreatePRSuperStreamFundsTask()
        {
            SecurableTask task = new SecurableTask();

            task.UpgradeTaskId = 0;
            task.ApplicationAbbreviation = "PR";
            task.NewTaskID = "4095";
            task.NewActivityName = "PR > SuperStream Funds";
            task.NewActivityDisplayName = "SuperStream Funds";
            task.NewActivityDescription = "PR > SuperStream Funds";

            task.ApplicationActivityCategoryName = "Payroll Application";
            task.NewActivityCategoryName = "Payroll SuperStream Funds";
            task.NewActivityCategoryDisplayName = "SuperStream Funds";
            task.NewActivityCategoryDescription = "Payroll SuperStream Funds";
            task.NewActivityCategoryRelativeOrdering = 8;
            task.ParentActivityCategoryName = "Payroll Setup";

            return task;
        }
    }
}
