using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Xml;
using Sage.Diagnostics;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.DMSecurityManager;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// Steps of the one-time move of DM security into Sage roles and DV (Cypress) roles. Progress
	/// is reported through OnUpdate.
	/// </summary>
	public class SecurityUpgradeHelper
	{
        /// <summary>
        /// Determines which confidential privileges to filter for
        /// </summary>
        private enum ConfidentialPrivFilter
        {
            None,       // Unfiltered
            Conf1Only,  // Confidential 1 only
            Conf2Only,  // Confidential 2 only
            Conf1And2   // Confidential 1 and 2
        }

        #region Events

        /// <summary>
        /// The event is static, so every subscriber gets the progress messages of every run, and
        /// the sender is always null.
        /// </summary>
        public static event EventHandler<OnDmSecurityUpgradeUpdate> OnUpdate;

        #endregion

        public static void AddDmOperatorsSageRole(OperatorList operList)
        {
            ArgumentValidator.ValidateNonNullReference(operList, "operList", "SecurityUpgradeHelper.AddDmOperatorsSageRole");
            Trace.WriteLine("Before GetSageRoles::SecurityUpgradeHelper.AddDmOperatorsSageRole");
            SageRoleCollection sageRoles = SageSecurityCache.GetSageRoles(true);
            SageUserCollection sageUsers = SageSecurityCache.GetAllSageUsers(true);
            // The role is created only when no role has this name. An existing role keeps its
            // members, so calling again changes nothing.
            if (sageRoles.FindRoleByRoleName("DM Operators") == null)
            {
                // This role does not exist.  Create it.
                SageRole newSageRole = new SageRole("DM Operators", "These are the DM Operators.", true, false);
                // The None filter puts every DM operator in the role.
                newSageRole.Members = GetSageUserCollectionForDmOperators(sageUsers, operList, ConfidentialPrivFilter.None);
                SecurityManager.CreateSageRole(newSageRole, true);
            }
        }

        public static void AddDmTaskOperatorsRole(OperatorList operList)
        {
            ArgumentValidator.ValidateNonNullReference(operList, "operList", "SecurityUpgradeHelper.AddDmTaskOperatorsRole");
            Trace.WriteLine("Before GetSageRoles::SecurityUpgradeHelper.AddDmTaskOperatorsRole");
            SageRoleCollection sageRoles = SageSecurityCache.GetSageRoles(true);
            SageUserCollection sageUsers = SageSecurityCache.GetAllSageUsers(true);
            if (sageRoles.FindRoleByRoleName("DM Task Operators") == null)
            {
                // This role does not exist.  Create it.
                SageRole newSageRole = new SageRole("DM Task Operators", "By default, members of this role have access to DM tasks.", false, true);
                newSageRole.Members = GetSageUserCollectionForDmOperators(sageUsers, operList, ConfidentialPrivFilter.None);
                SecurityManager.CreateSageRole(newSageRole, true);
                // Default categories are added only to a role created here, never to one that
                // already exists.
                SecurityManager.AddActivityCategoriesToSageRole(newSageRole, SecurityManager.GetDefaultCategoriesForDMTaskOperatorRole(), true);
            }
        }

        public static void MigrateDmSecurity(string dvName, string dvServer, ConfigurationMediator configMed)
        {
            ArgumentValidator.ValidateNonEmptyString(dvName, "dvName", "SecurityUpgradeHelper.MigrateDmSecurity");
            ArgumentValidator.ValidateNonEmptyString(dvServer, "dvServer", "SecurityUpgradeHelper.MigrateDmSecurity");
            ArgumentValidator.ValidateNonNullReference(configMed, "configMed", "SecurityUpgradeHelper.MigrateDmSecurity");
            // The order matters. Confidential roles are built from the operators' confidential
            // flags, and doc-type security reads the TS_DM_Confidential indexes. Both therefore
            // run before the confidential queues, roles, indexes and dm.xml attributes are
            // removed. CreateCypressRolesForDocTypeSecurity reads the security union, so it runs
            // after InitDmSecurity.
            CreateMINOVIOConfidentialRoles(configMed.OperatorList, dvName, dvServer);
            UpgradeOperatorGroups(configMed.OperatorList, configMed.OperatorGroupList);
            InitDmSecurity(configMed.OperatorList, configMed.DocumentTypeList.DocTypeCollection, configMed.Security);
            CreateCypressRolesForDocTypeSecurity(configMed.OperatorList, configMed.DocumentTypeList.DocTypeCollection, dvName, dvServer);
            ApplyDocTypeSecurityToDV(configMed.IndexList, configMed.DocumentTypeList, dvName, dvServer);
            DeprecateConfidentialFromDv(dvName, dvServer);
            DeprecateConfidentialQs(dvName, dvServer);
            DeprecateConfidentialFromDmXml(configMed, dvName, dvServer);
            FireOnUpdateEvent(Resources.msgSecUpgradeSavingDmXml);
            // The fixed pauses add up: six 3-second sleeps plus the 20-second indexing wait make
            // at least 38 seconds per run.
            Thread.Sleep(3000);
            // The upgraded flag is set and the configuration saved only here, so an exception in
            // an earlier step leaves the flag unset and nothing saved by this method.
            configMed.ConfigurationSettings.SageSecurityUpgraded = true;
            configMed.ConfigurationSettings.SetupMode = false;
            configMed.ConfigurationSettings.IntendedSetupMode = false;
            configMed.Save(true);
        }

        /// <summary>
        /// We must give the DM operator a sage UserName that not only fits
        /// in our column in the DM Sage Role table, but is also unique. We do this
        /// by first truncating the operator name if it exceeds this limit, and
        /// then checking to make sure it is unique.  If it is not unique, we add
        /// "(1)" on the end, and then check for uniqueness again, then "(2)" and so
        /// forth until it is unique.  The resulting name is trimmed down one or two
        /// characters (based on the number of '(X)' appended to it -- X represents
        /// the number.)
        /// </summary>
        /// <param name="operName">The operator name.</param>
        /// <param name="sageUsers">The sage user collection to check against.</param>
        /// <param name="maxMinovioUserNameLength">The username length to conform to.</param>
        /// <returns>The unique sage user name.</returns>
        public static string GetUniqueSageUserNameForDmOperator(string operName, SageUserCollection sageUsers, int maxMinovioUserNameLength)
        {
            ArgumentValidator.ValidateNonEmptyString(operName, "operName", "SecurityUpgradeHelper.GetUniqueSageUserNameForDmOperator");
            ArgumentValidator.ValidateNonNullReference(sageUsers, "sageUsers", "SecurityUpgradeHelper.GetUniqueSageUserNameForDmOperator");
            ArgumentValidator.ValidateMinIntegerValue(maxMinovioUserNameLength, "maxMinovioUserNameLength", "SecurityUpgradeHelper.GetUniqueSageUserNameForDmOperator", 1);
            // A name already within the limit is kept whole.
            string sageUserName = operName.Substring(0, Math.Min(maxMinovioUserNameLength, operName.Length));
            bool unique = false;
            int appendNumber = 1;
            string appendText = "";
            string foundName = sageUserName;
            // Each pass rebuilds the name from foundName plus a new suffix, so suffixes replace
            // each other rather than stack, and the base is cut to leave room. With "Smith" and a
            // limit of 8 the names tried are "Smith(1)" up to "Smith(9)", then "Smit(10)".
            while (!unique)
            {
                // Assume we will find unique sage name.
                unique = true;
                // A whole pass must find no match, since a name changed mid-pass may equal a user
                // already checked in that pass.
                foreach (SageUser sageUser in sageUsers)
                {
                    // Case-insensitive, so "SMITH" counts as taken when "Smith" exists.
                    if (string.Compare(sageUser.SageUserName, sageUserName, true) == 0)
                    {
                        // Not unique.  We need to append a number
                        unique = false;
                        appendText = string.Format(CultureInfo.InvariantCulture, "({0})", appendNumber.ToString());
                        sageUserName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", foundName.Substring(0, Math.Min(foundName.Length, Math.Max(0, maxMinovioUserNameLength - appendText.Length))), appendText);
                        appendNumber++;
                    }
                }
            }
            // Ensure the sageUserName is the correct length.  We exceeded
            // the expected maximum because we appended a number, so we
            // need to trim it down.
            if (sageUserName.Length > maxMinovioUserNameLength)
            {
                string foundName2 = foundName.Substring(0, foundName.Length - appendText.Length);
                sageUserName = foundName2 + appendText;
            }
            return sageUserName;
        }

        private static void DeprecateConfidentialQs(string dvName, string dvServer)
        {
            FireOnUpdateEvent(Resources.msgSecUpgradeRemovingConfQs);
            Thread.Sleep(3000);
            CypressDvaAdapterQueues cypressQueues = null;
            try
            {
                cypressQueues = new CypressDvaAdapterQueues();
                cypressQueues.Connect(dvName, dvServer);
                CypressQueueCollection allQueues = cypressQueues.GetQueuesFromDV();
                // Each queue is removed only if present, so running this again does not fail on a
                // missing queue.
                if (allQueues.Contains("Confidential1"))
                {
                    cypressQueues.RemoveQueueFromDV("Confidential1");
                }
                if (allQueues.Contains("Confidential2"))
                {
                    cypressQueues.RemoveQueueFromDV("Confidential2");
                }
            }
            finally
            {
                // Disconnect runs even when a step above throws.
                if (cypressQueues != null)
                {
                    cypressQueues.Disconnect();
                }
            }
        }

        private static void CreateMINOVIOConfidentialRoles(OperatorList operList, string dvName, string dvServer)
        {
            FireOnUpdateEvent(Resources.msgSecUpgradeCreatingMINOVIORolesForConf);
            Trace.WriteLine("Before GetSageRoles::SecurityUpgradeHelper.CreateMINOVIOConfidentialRoles");
            SageRoleCollection sageRoles = SageSecurityCache.GetSageRoles(true, RoleCacheType.Cypress); // We want cypress roles only
            SageUserCollection sageUsers = SageSecurityCache.GetAllSageUsers(true);
            CypressDvaAdapterRoles cypressRoles = null;
            try
            {
                cypressRoles = new CypressDvaAdapterRoles();
                cypressRoles.Connect(dvName, dvServer);
                // Create the sage MINOVIO Role for the Confidential1 Role
                string confidentialOneSageRoleId =
                    CreateMINOVIOConfidentialRole(sageRoles, sageUsers, operList,
                    Resources.sgRoleNameConf1, Resources.sgRoleDescConf1,
                    ConfidentialPrivFilter.Conf1Only);
                //Now we need to rename the Cypress "Confidential1" role to the Sage Role format.  Do this!
                RenameCypressConfRole(cypressRoles, confidentialOneSageRoleId,"DMDocConfidential1");
                // Create the sage MINOVIO Role for the Confidential2 Role
                string confidentialTwoSageRoleId =
                    CreateMINOVIOConfidentialRole(sageRoles, sageUsers, operList,
                    Resources.sgRoleNameConf2, Resources.sgRoleDescConf2,
                    ConfidentialPrivFilter.Conf2Only);
                //Now we need to rename the Cypress "Confidential2" role to the Sage Role format.  Do this!
                RenameCypressConfRole(cypressRoles, confidentialTwoSageRoleId,"DMDocConfidential2");
                // Create the sage MINOVIO Role for Confidential 1 and Confidential 2 User
                string conf1And2SageRoleId = CreateMINOVIOConfidentialRole(sageRoles, sageUsers, operList,
                    Resources.sgRoleNameConf1And2, Resources.sgRoleDescConf1And2,
                    ConfidentialPrivFilter.Conf1And2);
                //Now we need to rename the Cypress "Confidential1And2" role to the Sage Role format.  Do this!
                RenameCypressConfRole(cypressRoles, conf1And2SageRoleId, "DMDocConfidential1And2");
                FireOnUpdateEvent(Resources.msgSecUpgradeConfOpsMappedToSageRoles);
            }
            finally
            {
                if (cypressRoles != null)
                {
                    cypressRoles.Disconnect();
                }
            }
        }

        private static void UpgradeOperatorGroups(OperatorList operators, OperatorGroupList opGroups)
        {
            ArgumentValidator.ValidateNonNullReference(operators, "operators", "SecurityUpgradeHelper.UpgradeOperatorGroups");
            FireOnUpdateEvent(Resources.msgSecUpgradeUpgradingOpGroups);
            // Determine if we need to update any operator group members to have a valid "SageId"
            foreach (OperatorGroup opGroup in opGroups)
            {
                foreach (DMOperator opGroupMember in opGroup.Members)
                {
                    if (!opGroupMember.ValidSageId)
                    {
                        // We need to grab the DMOperator object from our DMXml structure and set the sageUserId property
                        DMOperator dmOper = operators.GetDMOperatorForCredentials(opGroupMember.Domain, opGroupMember.LogonId);
                        if (dmOper != null)
                        {
                            opGroupMember.SageUserId = dmOper.SageUserId;
                        }
                    }
                }
            }
        }

        private static void InitDmSecurity(OperatorList operators, DocumentTypeCollection docTypes, SecurableObjects dmSecurity)
        {
            ArgumentValidator.ValidateNonNullReference(operators, "operators", "SecurityUpgradeHelper.InitDmSecurity");
            ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "SecurityUpgradeHelper.InitDmSecurity");
            ArgumentValidator.ValidateNonNullReference(dmSecurity, "dmSecurity", "SecurityUpgradeHelper.InitDmSecurity");
            FireOnUpdateEvent(Resources.msgSecUpgradeUpgradingDmSecurity);
            Trace.WriteLine("Before GetSageRoles::SecurityUpgradeHelper.InitDmSecurity");
            SageRoleCollection sageRoles = SageSecurityCache.GetSageRoles(RoleCacheType.CypressAndSage);
            SecurableDmObjectOperatorLevel olSecurableObject = new SecurableDmObjectOperatorLevel();
            SecurableDmObjectDocumentTypeSecurity dtSecurableObject = new SecurableDmObjectDocumentTypeSecurity(docTypes);
            // First do the operator level security component
            DmSecurityHelper.InitSecurityForSecurableObjectType(operators, sageRoles, null, olSecurableObject, true, dmSecurity.OperatorLevelSecurity.DocSecurity.Security);
            // Then do the doc type security component
            DmSecurityHelper.InitSecurityForSecurableObjectType(operators, sageRoles, docTypes, dtSecurableObject, true, null);
        }

        /// <summary>
        /// This function will go and dig out all information about doc type
        /// security from dm.xml and build it in the dv.
        /// </summary>
        /// <param name="operators">The operator list consisting of operators from dm.xml</param>
        /// <param name="docTypes">The doc type collection read from dm.xml</param>
        /// <param name="dvName">The DV name to connect to</param>
        /// <param name="dvServer">The DV server to connect to</param>
        private static void CreateCypressRolesForDocTypeSecurity(OperatorList operators, DocumentTypeCollection docTypes, string dvName, string dvServer)
        {
            ArgumentValidator.ValidateNonNullReference(operators, "operators", "SecurityUpgradeHelper.CreateCypressRolesForDocTypeSecurity");
            ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "SecurityUpgradeHelper.CreateCypressRolesForDocTypeSecurity");
            ArgumentValidator.ValidateNonEmptyString(dvName, "dvName", "SecurityUpgradeHelper.CreateCypressRolesForDocTypeSecurity");
            ArgumentValidator.ValidateNonEmptyString(dvServer, "dvServer", "SecurityUpgradeHelper.CreateCypressRolesForDocTypeSecurity");
            FireOnUpdateEvent(Resources.msgSecUpgradeCreatingCypressRolesForDocTypes);
            CypressDvaAdapterRoles cypressRoles = null;           
            try
            {
                cypressRoles = new CypressDvaAdapterRoles();
                cypressRoles.Connect(dvName, dvServer);
                CypressRoleCollection existingRolesInDv = cypressRoles.GetRolesFromDV();
                foreach (DocumentType docType in docTypes)
                {
                    // Create a new cypress role based on the document type id for this doc type
                    CypressRole cypressRole = new CypressRole();
                    // The role is named by DocumentTypeId because ApplyDocTypeSecurityToDV later
                    // secures documents with a role item of that same name.
                    cypressRole.Name = docType.DocumentTypeId;
                    cypressRole.Type = CypressRoleType.DocumentTypeSecurity;
                    // Create a CypressUserCollection based on the users in the securable object collection
                    // for this doc type.
                    CypressUserCollection cypUsers = new CypressUserCollection();
                    foreach (OperatorSecurityItem opSecItem in docType.Security.SecuredOperators)
                    {
                        // We need to use the Security.SecurityUnion to figure out if this operator has view permission
                        // But only if they are not privileged.  Privileged users will get it regardless.
                        // Because the union was just built, we can safely assume it exists. Also, the union will only contain the first
                        // level of operator membership list. For instance, consider an operator group that has the user ADMIN as a member.
                        // The ADMIN user will not appear in the union.
                        DMOperator dmOp = operators[opSecItem.SageId];
                        // Privileged operators are added without checking the union. Others need a
                        // View entry with HasPermission set.
                        if (dmOp.IsPrivileged || (docType.Security.SecurityUnion.Contains(dmOp.SageUserId) &&
                            docType.Security.SecurityUnion[dmOp.SageUserId].Permissions.Contains(DmSecurityPermissionTypes.View) &&
                            docType.Security.SecurityUnion[dmOp.SageUserId].Permissions[DmSecurityPermissionTypes.View].HasPermission))
                        {                        
                            CypressUser cypUser = new CypressUser(dmOp.Domain, dmOp.LogonId, RoleManager.DocTypePerm);
                            cypUsers.Add(cypUser.FullName, cypUser);
                        }
                    }
                    // Now the roles that are secured in this doc type.
                    foreach (RoleSecurityItem roleSecItem in docType.Security.SecuredRoles)
                    {
                        // existingRolesInDv is read once before the loop, so roles added during
                        // the loop are not in it.
                        RoleManager.EnsureCypressRolesExistForSecuredSageRole(cypressRoles, roleSecItem, operators, existingRolesInDv, false);
                    }
                    // Add the user collection to create our cypress role.
                    cypressRole.MemberList = cypUsers;
                    // Add this new cypress role for the document type
                    cypressRoles.AddRoleToDV(cypressRole);
                }
            }
            finally
            {
                if (cypressRoles != null)
                {
                    cypressRoles.Disconnect();
                }
            }
        }

        private static void ApplyDocTypeSecurityToDV(IndexList dmIndexes, DocumentTypeList docTypeList, string dvName, string dvServer)
        {
            ArgumentValidator.ValidateNonNullReference(dmIndexes, "dmIndexes", "SecurityUpgradeHelper.ApplyDocTypeSecurityToDV");
            ArgumentValidator.ValidateNonNullReference(docTypeList, "docTypeList", "SecurityUpgradeHelper.ApplyDocTypeSecurityToDV");
            ArgumentValidator.ValidateNonEmptyString(dvName, "dvName", "SecurityUpgradeHelper.ApplyDocTypeSecurityToDV");
            ArgumentValidator.ValidateNonEmptyString(dvServer, "dvServer", "SecurityUpgradeHelper.ApplyDocTypeSecurityToDV");
            FireOnUpdateEvent(Resources.msgSecUpgradeApplyingDocTypeSecurityToDv);
            Thread.Sleep(3000);
            CypressDvaAdapterDocuments cypressDocs = null;
            try
            {
                cypressDocs = new CypressDvaAdapterDocuments();
                cypressDocs.PageIndexingMode = PageIndexingMode.None;  //synchronous page indexing
                cypressDocs.Connect(dvName, dvServer);
                CypressDvaAdapterSecurity cypressSecurity = new CypressDvaAdapterSecurity(cypressDocs.Dva, cypressDocs.MachineName, cypressDocs.DVName);
                DMQueryResultsCollection results = cypressDocs.DoQuery(DMXmlQueryExprHelper.AllDocs(), CypressDocType.Document, dmIndexes, 10);
                foreach (CypressDocId docId in results)
                {
                    DMIndexesCollection foundIndexes = cypressDocs.GetIndexes(docId);
                    if (foundIndexes != null)
                    {
                        string docTypeId = DMDocumentHelper.GetDocTypeIdFromIndexes(foundIndexes, docTypeList);
                        // Documents whose doc type cannot be found from their indexes are left
                        // unchanged.
                        if (!string.IsNullOrEmpty(docTypeId))
                        {
                            // A missing confidential index counts as false.
                            bool isConfidential1 = GetBooleanValueFromIndexes(foundIndexes, "TS_DM_Confidential1");
                            bool isConfidential2 = GetBooleanValueFromIndexes(foundIndexes, "TS_DM_Confidential2");
                            // Apply document type security to document
                            if (!isConfidential1 && !isConfidential2)
                            {
                                // Easy Case.  Old Security didn't apply...Just set security for this document to the docTypeId
                                CypressRoleItemCollection roleCollection = new CypressRoleItemCollection();
                                // Create Role here based off name of doctype
                                CypressRoleItem docTypeItem = new CypressRoleItem(docTypeId, dvName);
                                roleCollection.Add(docTypeItem.Name, docTypeItem);                                
                                // The new role list holds only the doc-type role.
                                cypressSecurity.SetSecurityRoles(docId, roleCollection);
                            }
                            else
                            {
                                // Need to secure with 9.5 Symantics. Hard Case.
                                // Since our doc types don't have Sage Roles, we will have to do this using straight up Cypress Roles.
                                SecureDocumentUsing95Symantics(docId, cypressDocs);
                            }
                            // Remove the confidential indexes, then clear all indexes from the document
                            if (isConfidential1)
                            {
                                foundIndexes.Remove("TS_DM_Confidential1");
                            }
                            if (isConfidential2)
                            {
                                foundIndexes.Remove("TS_DM_Confidential2");
                            }
                            // The card is cleared and rewritten from foundIndexes, so the
                            // confidential entries removed from it are gone from the document too.
                            cypressDocs.ClearAllIndexes(docId);
                            // Set the replacement indexes
                            cypressDocs.SetIndexes(docId, foundIndexes);
                        }
                    }
                }
                // Wait for 20 seconds so that Toolset has a chance to catch up with page indexing.
                WaitForAsynchIndexingToComplete();
            }
            finally
            {
                if (cypressDocs != null)
                {
                    cypressDocs.Disconnect();
                }
            }
        }

        /// <summary>
        /// For all rights in the DM rights collection that belong to a cypress role 
        /// make sure they have View, Create, Edit, Delete, and View Versions
        /// This was needed due to cypress changing the way permissions work and in order
        /// to have parity for offline and sync stations this special step was needed to
        /// bring the permissions to the proper level.
        /// </summary>
        /// <param name="docId">The cypress doc id of the document to update</param>
        /// <param name="dvaDocs">Cypress adapter</param>
        private static void SecureDocumentUsing95Symantics(CypressDocId docId, CypressDvaAdapterDocuments dvaDocs)
        {
            CypressDvaAdapterSecurity dvaSecurity = new CypressDvaAdapterSecurity(dvaDocs.Dva, dvaDocs.MachineName, dvaDocs.DVName);
            CypressRoleItemCollection docRoleItems = dvaSecurity.GetSecurityRoles(docId);
            // Every role already on the document gets the owner permission set; no role is added
            // or removed.
            foreach (CypressRoleItem item in docRoleItems)
            {
                //Assign the permissions to the Cypress Roles
                item.CypressPermissions = CypressPermissionsHelper.GetRealCypressRoleOwnerPermissions();
            }
            dvaSecurity.SetSecurityRoles(docId, docRoleItems);
        }

        /// <summary>
        /// This method sleeps to wait for asynch page indexing to complete.
        /// </summary>
        private static void WaitForAsynchIndexingToComplete()
        {
            Thread.Sleep(20000); // 20000 == 20seconds
        }

        private static void DeprecateConfidentialFromDv(string dvName, string dvServer)
        {
            // Remove the indexes from the Index Card
            RemoveConfIndexesFromDv(dvName, dvServer);
            // Remove the roles from the Cypress Roles storage area
            RemoveConfRolesFromDv(dvName, dvServer);
        }

        private static void RemoveConfidentialOperatorAttributesFromDmXml(XmlDocument dmXmlDoc)
        {
            // The two attributes are removed independently; a node with neither is left as is.
            XmlNodeList operSecurityNodes = dmXmlDoc.SelectNodes(".//Operators/Operator/Security");
            foreach (XmlNode securityNode in operSecurityNodes)
            {
                XmlAttribute confAttribute1 = securityNode.Attributes["Confidential1"];
                if (confAttribute1 != null)
                {
                    securityNode.Attributes.Remove(confAttribute1);
                }
                XmlAttribute confAttribute2 = securityNode.Attributes["Confidential2"];
                if (confAttribute2 != null)
                {
                    securityNode.Attributes.Remove(confAttribute2);
                }
            }
        }

        private static void RemoveConfidentialIndexesFromDocTypesDmXml(ConfigurationMediator configMed)
        {
            foreach (DocumentType docType in configMed.DocumentTypeList)
            {
                docType.RemoveSystemIndex("TS_DM_Confidential1");
                docType.RemoveSystemIndex("TS_DM_Confidential2");
            }
        }

        private static void RemoveConfidentialIndexesFromDmXml(ConfigurationMediator configMed)
        {
            if (configMed.IndexList["TS_DM_Confidential1"] != null)
            {
                // The index is only flagged for deletion here; a missing index is skipped.
                configMed.IndexList["TS_DM_Confidential1"].DeleteIndex = true;
            }
            if (configMed.IndexList["TS_DM_Confidential2"] != null)
            {
                configMed.IndexList["TS_DM_Confidential2"].DeleteIndex = true;
            }
        }

        private static void DeprecateConfidentialFromDmXml(ConfigurationMediator configMed, string dvName, string dvServer)
        {
            FireOnUpdateEvent(Resources.msgSecUpgradeRemovingConfFromDmXml);
            Thread.Sleep(3000);
            XmlDocument dmXmlDoc = configMed.GetDMXmlDocument();
            RemoveConfidentialOperatorAttributesFromDmXml(dmXmlDoc);
            // The attribute edits are made to the XML document. The operator list is reloaded from
            // it to carry them into the configuration saved at the end of MigrateDmSecurity.
            configMed.OperatorList.CreateListPersist().LoadFrom(dmXmlDoc);
            RemoveConfidentialIndexesFromDocTypesDmXml(configMed);
            RemoveConfidentialIndexesFromDmXml(configMed);
        }

        private static void RemoveConfRolesFromDv(string dvName, string dvServer)
        {
            FireOnUpdateEvent(Resources.msgSecUpgradeRemovingConfRolesFromDv);
            Thread.Sleep(3000);
            CypressDvaAdapterRoles cypressRoles = null;
            try
            {
                cypressRoles = new CypressDvaAdapterRoles();
                cypressRoles.Connect(dvName, dvServer);
                // The role list is read once; each removal checks against that list.
                CypressRoleCollection allRoles = cypressRoles.GetRolesFromDV();
                RemoveRoleIfExists(allRoles, "Confidential1", cypressRoles);
                RemoveRoleIfExists(allRoles, "Confidential2", cypressRoles);
                RemoveRoleIfExists(allRoles, "DMDocUser", cypressRoles);  //deprecated in 9.5 remove it, too 
            }
            finally
            {
                if (cypressRoles != null)
                {
                    cypressRoles.Disconnect();
                }
            }
        }

        private static void RemoveRoleIfExists(CypressRoleCollection rolesInDv, string roleName, CypressDvaAdapterRoles dvaRoles)
        {
            if (rolesInDv.Contains(roleName))
            {
                dvaRoles.RemoveRoleFromDV(roleName);
            }
        }

        private static void RemoveIndexIfExists(CypressIndexCollection idxsInDv, string idxName, CypressDvaAdapterIndexes dvaIndexes)
        {
            if (idxsInDv.Contains(idxName))
            {
                dvaIndexes.RemoveIndexSchemaFromDV(idxName);
            }
        }

        private static void RemoveConfIndexesFromDv(string dvName, string dvServer)
        {
            FireOnUpdateEvent(Resources.msgSecUpgradeRemovingConfIndexesFromDv);
            Thread.Sleep(3000);
            CypressDvaAdapterIndexes cypressIndexes = null;
            try
            {
                cypressIndexes = new CypressDvaAdapterIndexes();
                cypressIndexes.Connect(dvName, dvServer);
                CypressIndexCollection allIndexes = cypressIndexes.GetIndexesSchemaFromDV();
                RemoveIndexIfExists(allIndexes, "TS_DM_Confidential1", cypressIndexes);
                RemoveIndexIfExists(allIndexes, "TS_DM_Confidential2", cypressIndexes);
            }
            finally
            {
                if (cypressIndexes != null)
                {
                    cypressIndexes.Disconnect();
                }
            }
        }

        private static bool GetBooleanValueFromIndexes(DMIndexesCollection idxs, string idxName)
        {
            bool retVal = false;
            object idxValue = idxs.GetSingleValue(idxName);
            if (idxValue != null)
            {
                retVal = CypressTypeConverter.GetBooleanFromCypressBoolean(idxValue);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the sage users of those operators that match the given
        /// confidential privilege filter.
        /// </summary>
        /// <param name="allSageUsers">All collection of sage users to look for in the operator list</param>
        /// <param name="operList">The operator List</param>
        /// <param name="confPriv">The confidential privileges to filter for</param>
        /// <returns>The matching sage users</returns>
        private static SageUserCollection GetSageUserCollectionForDmOperators(SageUserCollection allSageUsers, OperatorList operList, ConfidentialPrivFilter confPriv)
        {
            SageUserCollection retVal = new SageUserCollection();
            foreach (DMOperator dmOper in operList)
            {
                bool found = true;
                // Worked case: an operator with both flags matches only Conf1And2, and one with
                // only Confidential2 matches only Conf2Only. None matches every operator.
                switch (confPriv)
                {
                    case ConfidentialPrivFilter.Conf1Only:
                        found = dmOper.IsConfidentialOne && !dmOper.IsConfidentialTwo;
                        break;
                    case ConfidentialPrivFilter.Conf2Only:
                        found = dmOper.IsConfidentialTwo && !dmOper.IsConfidentialOne;
                        break;
                    case ConfidentialPrivFilter.Conf1And2:
                        found = dmOper.IsConfidentialOne && dmOper.IsConfidentialTwo;
                        break;
                    default:
                        break;
                }
                if (found)
                {
                    SageUser sageUser = allSageUsers[dmOper.SageUserId];
                    // Keyed by SageUserId.
                    retVal.Add(sageUser.SageUserId, sageUser);
                }
            }
            return retVal;
        }

        private static string CreateMINOVIOConfidentialRole(SageRoleCollection allSageRoles, SageUserCollection allSageUsers, OperatorList operList, string roleName, string roleDesc, ConfidentialPrivFilter confFilter)
        {
            SageRole role = allSageRoles.FindRoleByRoleName(roleName);
            if (role == null)
            {
                role = new SageRole(roleName, roleDesc, false, true);
                role.Members = GetSageUserCollectionForDmOperators(allSageUsers, operList, confFilter);
                return SecurityManager.CreateSageRole(role, true);
            }
            // An existing role with this name is reused as is: its id is returned and its members
            // are not changed.
            return role.RoleId;
        }

        private static void RenameCypressConfRole(CypressDvaAdapterRoles dvaRoles, string sageRoleId, string oldCypressConfRoleName)
        {
            string sageCypressRoleName = DmSecurityHelper.GetCypressRoleNameForSageId(sageRoleId);
            // Roles are read fresh on each call, so renames made by earlier calls are seen.
            CypressRoleCollection allRoles = dvaRoles.GetRolesFromDV();
            // Renaming only when the Sage-format role is absent and the old one exists makes a
            // second run a no-op.
            if (!allRoles.Contains(sageCypressRoleName) && allRoles.Contains(oldCypressConfRoleName))
            {
                Collection<StringPair> renamePairs = new Collection<StringPair>();
                renamePairs.Add(new StringPair(oldCypressConfRoleName, sageCypressRoleName));
                dvaRoles.RenameRolesInDV(renamePairs);
            }
        }

        private static void FireOnUpdateEvent(string message)
        {
            // Fire the update event
            if (OnUpdate != null)
            {
                OnUpdate(null, new OnDmSecurityUpgradeUpdate(message));
            }
        }
    }
}
