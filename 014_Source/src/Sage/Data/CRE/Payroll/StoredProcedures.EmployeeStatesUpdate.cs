/*
 * Writes one changed row back to PRM_MASTER_EMPLOYEE_STATE through an IDataBridge. For every
 * column the caller passes two values: the new value and the value it originally read. The single
 * method first checks the connection. It then builds two hashtables: new values keyed by bare
 * column name, and every argument keyed by its parameter name. Both go to ExecuteNonQuery with a
 * filter that ties each column to its __paramOriginal_ entry. The row count returns through an out
 * parameter, and a DataTable is returned only when the bridge gave it columns.
 */
namespace Sage.Data.CRE.Payroll {
    using System;
    using System.Data;
    using System.Collections;
    using Sage.Data.CRE.Interfaces;
    
    
    public partial class StoredProcedures {
        
        #region Stored Procedures
        
        [StoredProcedureOriginalQueryAttribute(@"d E2YGRS=@Original_E2YGRS and E2PYRGH=@Original_E2PYRGH and E2YREGH=@Original_E2YREGH and E2PYOTH=@Original_E2PYOTH and E2YOTH=@Original_E2YOTH and E2PYDAY=@Original_E2PYDAY and E2YDAYS=@Original_E2YDAYS and E2PYWKS=@Original_E2PYWKS and E2YWKS=@Original_E2YWKS and E2PQREG=@Original_E2PQREG and E2QREG=@Original_E2QREG and E2PQOT=@Original_E2PQOT and E2QOT=@Original_E2QOT and E2PQOP=@Original_E2PQOP and E2QOP=@Original_E2QOP and E2PQGRS=@Original_E2PQGRS and E2QGRS=@Original_E2QGRS and E2PQRGH=@Original_E2PQRGH and E2QREGH=@Original_E2QREGH and E2PQOTH=@Original_E2PQOTH and E2QOTH=@Original_E2QOTH and E2PQDAY=@Original_E2PQDAY and E2QDAYS=@Original_E2QDAYS and E2PQWKS=@Original_E2PQWKS and E2QWKS=@Original_E2QWKS and E2PMREG=@Original_E2PMREG and E2MREG=@Original_E2MREG and E2PMOT=@Original_E2PMOT and E2MOT=@Original_E2MOT and E2PMOP=@Original_E2PMOP and E2MOP=@Original_E2MOP and E2PMGRS=@Original_E2PMGRS and E2MGRS=@Original_E2MGRS and E2PMRGH=@Original_E2PMRGH and E2MREGH=@Original_E2MREGH and E2PMOTH=@Original_E2PMOTH and E2MOTH=@Original_E2MOTH and E2PMDAY=@Original_E2PMDAY and E2MDAYS=@Original_E2MDAYS and E2PMWKS=@Original_E2PMWKS and E2MWKS=@Original_E2MWKS and E2USEFD=@Original_E2USEFD and E2CPTAX=@Original_E2CPTAX and E2CYTAX=@Original_E2CYTAX and E2CPTXB=@Original_E2CPTXB and E2CYTXB=@Original_E2CYTXB and E2CPSUB=@Original_E2CPSUB and E2CYSUB=@Original_E2CYSUB and E2EPTAX=@Original_E2EPTAX and E2EYTAX=@Original_E2EYTAX and E2EPTXB=@Original_E2EPTXB and E2EYTXB=@Original_E2EYTXB and E2EPSUB=@Original_E2EPSUB and E2EYSUB=@Original_E2EYSUB and E2SPSSN=@Original_E2SPSSN")]
        [StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeStates_UPDATE   (@EMPID2 System.String, @Original_EMPID2 System.String, @E2WORK2 System.String, @Original_E2WORK2 System.String, @E2FSTAT System.String, @Original_E2FSTAT System.String, @E2PEX System.Byte, @Original_E2PEX System.Byte, @E2TAXCD System.Byte, @Original_E2TAXCD System.Byte, @E2TXCDA System.String, @Original_E2TXCDA System.String, @E2TXCD3 System.String, @Original_E2TXCD3 System.String, @E2TXDED System.Double, @Original_E2TXDED System.Double, @E2PERCR System.Double, @Original_E2PERCR System.Double, @E2PTCDT System.DateTime, @Original_E2PTCDT System.DateTime, @E2PRCR System.Double, @Original_E2PRCR System.Double, @E2PYREG System.Double, @Original_E2PYREG System.Double, @E2YREG System.Double, @Original_E2YREG System.Double, @E2PYOT System.Double, @Original_E2PYOT System.Double, @E2YOT System.Double, @Original_E2YOT System.Double, @E2PYOP System.Double, @Original_E2PYOP System.Double, @E2YOP System.Double, @Original_E2YOP System.Double, @E2PYGRS System.Double, @Original_E2PYGRS System.Double, @E2YGRS System.Double, @Original_E2YGRS System.Double, @E2PYRGH System.Double, @Original_E2PYRGH System.Double, @E2YREGH System.Double, @Original_E2YREGH System.Double, @E2PYOTH System.Double, @Original_E2PYOTH System.Double, @E2YOTH System.Double, @Original_E2YOTH System.Double, @E2PYDAY System.Int16, @Original_E2PYDAY System.Int16, @E2YDAYS System.Int16, @Original_E2YDAYS System.Int16, @E2PYWKS System.Double, @Original_E2PYWKS System.Double, @E2YWKS System.Double, @Original_E2YWKS System.Double, @E2PQREG System.Double, @Original_E2PQREG System.Double, @E2QREG System.Double, @Original_E2QREG System.Double, @E2PQOT System.Double, @Original_E2PQOT System.Double, @E2QOT System.Double, @Original_E2QOT System.Double, @E2PQOP System.Double, @Original_E2PQOP System.Double, @E2QOP System.Double, @Original_E2QOP System.Double, @E2PQGRS System.Double, @Original_E2PQGRS System.Double, @E2QGRS System.Double, @Original_E2QGRS System.Double, @E2PQRGH Syst")]
        [StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE_STATE")]
        [StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.St" +
            "oredProcedures;spEmployeeStates_UPDATE [!String:EMPID2:Default:@EMPID2], [!String:" +
            "EMPID2:Original:@Original_EMPID2], [!String:E2WORK2:Default:@E2WORK2], [!String:E" +
            "2WORK2:Original:@Original_E2WORK2], [!String:E2FSTAT:Default:@E2FSTAT], [!String:" +
            "E2FSTAT:Original:@Original_E2FSTAT], [!Byte:E2PEX:Default:@E2PEX], [!Byte:E2PEX:O" +
            "riginal:@Original_E2PEX], [!Byte:E2TAXCD:Default:@E2TAXCD], [!Byte:E2TAXCD:Origina" +
            "l:@Original_E2TAXCD], [!String:E2TXCDA:Default:@E2TXCDA], [!String:E2TXCDA:Origin" +
            "al:@Original_E2TXCDA], [!String:E2TXCD3:Default:@E2TXCD3], [!String:E2TXCD3:Origin" +
            "al:@Original_E2TXCD3], [!Double:E2TXDED:Default:@E2TXDED], [!Double:E2TXDED:Origin" +
            "al:@Original_E2TXDED], [!Double:E2PERCR:Default:@E2PERCR], [!Double:E2PERCR:Origina" +
            "l:@Original_E2PERCR], [!DateTime:E2PTCDT:Default:@E2PTCDT], [!DateTime:E2PTCDT:Ori" +
            "ginal:@Original_E2PTCDT], [!Double:E2PRCR:Default:@E2PRCR], [!Double:E2PRCR:Origin" +
            "al:@Original_E2PRCR], [!Double:E2PYREG:Default:@E2PYREG], [!Double:E2PYREG:Origina" +
            "l:@Original_E2PYREG], [!Double:E2YREG:Default:@E2YREG], [!Double:E2YREG:Original:@" +
            "Original_E2YREG], [!Double:E2PYOT:Default:@E2PYOT], [!Double:E2PYOT:Original:@Orig" +
            "inal_E2PYOT], [!Double:E2YOT:Default:@E2YOT], [!Double:E2YOT:Original:@Original_E2" +
            "YOT], [!Double:E2PYOP:Default:@E2PYOP], [!Double:E2PYOP:Original:@Original_E2PYOP]" +
            ", [!Double:E2YOP:Default:@E2YOP], [!Double:E2YOP:Original:@Original_E2YOP], [!Doub" +
            "le:E2PYGRS:Default:@E2PYGRS], [!Double:E2PYGRS:Original:@Original_E2PYGRS], [!Doub" +
            "le:E2YGRS:Default:@E2YGRS], [!Double:E2YGRS:Original:@Original_E2YGRS], [!Double:E" +
            "2PYRGH:Default:@E2PYRGH], [!Double:E2PYRGH:Original:@Original_E2PYRGH], [!Double:E" +
            "2YREGH:Default:@E2YREGH], [!Double:E2YREGH:Original:@Original_E2YREGH], [!Double:E2" +
            "PYOTH:Default:@E2PYOTH], [!Double:E2PYOTH:Original:@Original_E2PYOTH], [!Double:E2Y" +
            "OTH:Default:@E2YOTH], [!Double:E2YOTH:Original:@Original_E2YOTH], [!Int16:E2PYDAY:" +
            "Default:@E2PYDAY], [!Int16:E2PYDAY:Original:@Original_E2PYDAY], [!Int16:E2YDAYS:De" +
            "fault:@E2YDAYS], [!Int16:E2YDAYS:Original:@Original_E2YDAYS], [!Double:E2PYWKS:Defa" +
            "ult:@E2PYWKS], [!Double:E2PYWKS:Original:@Original_E2PYWKS], [!Double:E2YWKS:Defau" +
            "lt:@E2YWKS], [!Double:E2YWKS:Original:@Original_E2YWKS], [!Double:E2PQREG:Default:@" +
            "E2PQREG], [!Double:E2PQREG:Original:@Original_E2PQREG], [!Double:E2QREG:Default:@E2" +
            "QREG], [!Double:E2QREG:Original:@Original_E2QREG], [!Double:E2PQOT:Default:@E2PQOT]" +
            ", [!Double:E2PQOT:Original:@Original_E2PQOT], [!Double:E2QOT:Default:@E2QOT], [!Dou" +
            "ble:E2QOT:Original:@Original_E2QOT], [!Double:E2PQOP:Default:@E2PQOP], [!Double:E2P" +
            "QOP:Original:@Original_E2PQOP], [!Double:E2QOP:Default:@E2QOP], [!Double:E2QOP:Orig" +
            "inal:@Original_E2QOP], [!Double:E2PQGRS:Default:@E2PQGRS], [!Double:E2PQGRS:Origina" +
            "l:@Original_E2PQGRS], [!Double:E2QGRS:Default:@E2QGRS], [!Double:E2QGRS:Original:@Or" +
            "iginal_E2QGRS], [!Double:E2PQRGH:Default:@E2PQRGH], [!Double:E2PQRGH:Original:@Orig" +
            "inal_E2PQRGH], [!Double:E2QREGH:Default:@E2QREGH], [!Double:E2QREGH:Original:@Origi" +
            "nal_E2QREGH], [!Double:E2PQOTH:Default:@E2PQOTH], [!Double:E2PQOTH:Original:@Origina" +
            "l_E2PQOTH], [!Double:E2QOTH:Default:@E2QOTH], [!Double:E2QOTH:Original:@Original_E2Q" +
            "OTH], [!Int16:E2PQDAY:Default:@E2PQDAY], [!Int16:E2PQDAY:Original:@Original_E2PQDAY" +
            "], [!Int16:E2QDAYS:Default:@E2QDAYS], [!Int16:E2QDAYS:Original:@Original_E2QDAYS], " +
            "[!Double:E2PQWKS:Default:@E2PQWKS], [!Double:E2PQWKS:Original:@Original_E2PQWKS], " +
            "[!Double:E2QWKS:Default:@E2QWKS], [!Double:E2QWKS:Original:@Original_E2QWKS], [!Double" +
            ":E2PMREG:Default:@E2PMREG], [!Double:E2PMREG:Original:@Original_E2PMREG], [!Double:E" +
            "2MREG:Default:@E2MREG], [!Double:E2MREG:Original:@Original_E2MREG], [!Double:E2PMOT:" +
            "Default:@E2PMOT], [!Double:E2PMOT:Original:@Original_E2PMOT], [!Double:E2MOT:Default" +
            ":@E2MOT], [!Double:E2MOT:Original:@Original_E2MOT], [!Double:E2PMOP:Default:@E2PMOP]" +
            ", [!Double:E2PMOP:Original:@Original_E2PMOP], [!Double:E2MOP:Default:@E2MOP], [!Doub" +
            "le:E2MOP:Original:@Original_E2MOP], [!Double:E2PMGRS:Default:@E2PMGRS], [!Double:E2P" +
            "MGRS:Original:@Original_E2PMGRS], [!Double:E2MGRS:Default:@E2MGRS], [!Double:E2MGRS" +
            ":Original:@Original_E2MGRS], [!Double:E2PMRGH:Default:@E2PMRGH], [!Double:E2PMRGH:Or" +
            "iginal:@Original_E2PMRGH], [!Double:E2MREGH:Default:@E2MREGH], [!Double:E2MREGH:Orig" +
            "inal:@Original_E2MREGH], [!Double:E2PMOTH:Default:@E2PMOTH], [!Double:E2PMOTH:Origina" +
            "l:@Original_E2PMOTH], [!Double:E2MOTH:Default:@E2MOTH], [!Double:E2MOTH:Original:@Or" +
            "iginal_E2MOTH], [!Int16:E2PMDAY:Default:@E2PMDAY], [!Int16:E2PMDAY:Original:@Origina" +
            "l_E2PMDAY], [!Int16:E2MDAYS:Default:@E2MDAYS], [!Int16:E2MDAYS:Original:@Original_E2" +
            "MDAYS], [!Double:E2PMWKS:Default:@E2PMWKS], [!Double:E2PMWKS:Original:@Original_E2PM" +
            "WKS], [!Double:E2MWKS:Default:@E2MWKS], [!Double:E2MWKS:Original:@Original_E2MWKS], " +
            "[!Boolean:E2USEFD:Default:@E2USEFD], [!Boolean:E2USEFD:Original:@Original_E2USEFD], " +
            "[!Double:E2CPTAX:Default:@E2CPTAX], [!Double:E2CPTAX:Original:@Original_E2CPTAX], [" +
            "!Double:E2CYTAX:Default:@E2CYTAX], [!Double:E2CYTAX:Original:@Original_E2CYTAX], [!" +
            "Double:E2CPTXB:Default:@E2CPTXB], [!Double:E2CPTXB:Original:@Original_E2CPTXB], [!D" +
            "ouble:E2CYTXB:Default:@E2CYTXB], [!Double:E2CYTXB:Original:@Original_E2CYTXB], [!Do" +
            "uble:E2CPSUB:Default:@E2CPSUB], [!Double:E2CPSUB:Original:@Original_E2CPSUB], [!Dou" +
            "ble:E2CYSUB:Default:@E2CYSUB], [!Double:E2CYSUB:Original:@Original_E2CYSUB], [!Doub" +
            "le:E2EPTAX:Default:@E2EPTAX], [!Double:E2EPTAX:Original:@Original_E2EPTAX], [!Doubl" +
            "e:E2EYTAX:Default:@E2EYTAX], [!Double:E2EYTAX:Original:@Original_E2EYTAX], [!Double" +
            ":E2EPTXB:Default:@E2EPTXB], [!Double:E2EPTXB:Original:@Original_E2EPTXB], [!Double:" +
            "E2EYTXB:Default:@E2EYTXB], [!Double:E2EYTXB:Original:@Original_E2EYTXB], [!Double:E2" +
            "EPSUB:Default:@E2EPSUB], [!Double:E2EPSUB:Original:@Original_E2EPSUB], [!Double:E2EY" +
            "SUB:Default:@E2EYSUB], [!Double:E2EYSUB:Original:@Original_E2EYSUB], [!UInt32:E2SPSS" +
            "N:Default:@E2SPSSN], [!UInt32:E2SPSSN:Original:@Original_E2SPSSN]")]
        [StoredProcedureAliasInformationAttribute(new string[0], new string[0], new string[] {
                "PRM_MASTER_EMPLOYEE_STATE"}, new string[] {
                "PRM_MASTER_EMPLOYEE_STATE"})]
        [StoredProcedureOriginalQueryAttribute(@"em.Double, @Original_E2PQRGH System.Double, @E2QREGH System.Double, @Original_E2QREGH System.Double, @E2PQOTH System.Double, @Original_E2PQOTH System.Double, @E2QOTH System.Double, @Original_E2QOTH System.Double, @E2PQDAY System.Int16, @Original_E2PQDAY System.Int16, @E2QDAYS System.Int16, @Original_E2QDAYS System.Int16, @E2PQWKS System.Double, @Original_E2PQWKS System.Double, @E2QWKS System.Double, @Original_E2QWKS System.Double, @E2PMREG System.Double, @Original_E2PMREG System.Double, @E2MREG System.Double, @Original_E2MREG System.Double, @E2PMOT System.Double, @Original_E2PMOT System.Double, @E2MOT System.Double, @Original_E2MOT System.Double, @E2PMOP System.Double, @Original_E2PMOP System.Double, @E2MOP System.Double, @Original_E2MOP System.Double, @E2PMGRS System.Double, @Original_E2PMGRS System.Double, @E2MGRS System.Double, @Original_E2MGRS System.Double, @E2PMRGH System.Double, @Original_E2PMRGH System.Double, @E2MREGH System.Double, @Original_E2MREGH System.Double, @E2PMOTH System.Double, @Original_E2PMOTH System.Double, @E2MOTH System.Double, @Original_E2MOTH System.Double, @E2PMDAY System.Int16, @Original_E2PMDAY System.Int16, @E2MDAYS System.Int16, @Original_E2MDAYS System.Int16, @E2PMWKS System.Double, @Original_E2PMWKS System.Double, @E2MWKS System.Double, @Original_E2MWKS System.Double, @E2USEFD System.Boolean, @Original_E2USEFD System.Boolean, @E2CPTAX System.Double, @Original_E2CPTAX System.Double, @E2CYTAX System.Double, @Original_E2CYTAX System.Double, @E2CPTXB System.Double, @Original_E2CPTXB System.Double, @E2CYTXB System.Double, @Original_E2CYTXB System.Double, @E2CPSUB System.Double, @Original_E2CPSUB System.Double, @E2CYSUB System.Double, @Original_E2CYSUB System.Double, @E2EPTAX System.Double, @Original_E2EPTAX System.Double, @E2EYTAX System.Double, @Original_E2EYTAX System.Double, @E2EPTXB System.Double, @Original_E2EPTXB System.Double, @E2EYTXB System.Double, @Original_E2EYTXB System.Double, @E2EPSUB System.Double, @Original_E2EPSUB System")]
        [StoredProcedureOriginalQueryAttribute(".Double, @E2EYSUB System.Double, @Original_E2EYSUB System.Double, @E2SPSSN System.UInt32, @Original_E2SPSSN System.UInt32) AS UPDATE PRM_MASTER_EMPLOYEE_STATE SET                                     EMPID2=@EMPID2, E2WORK2=@E2WORK2, E2FSTAT=@E2FSTAT, E2PEX=@E2PEX, E2TAXCD=@E2TAXCD, E2TXCDA=@E2TXCDA, E2TXCD3=@E2TXCD3, E2TXDED=@E2TXDED, E2PERCR=@E2PERCR, E2PTCDT=@E2PTCDT, E2PRCR=@E2PRCR, E2PYREG=@E2PYREG, E2YREG=@E2YREG, E2PYOT=@E2PYOT, E2YOT=@E2YOT, E2PYOP=@E2PYOP, E2YOP=@E2YOP, E2PYGRS=@E2PYGRS, E2YGRS=@E2YGRS, E2PYRGH=@E2PYRGH, E2YREGH=@E2YREGH, E2PYOTH=@E2PYOTH, E2YOTH=@E2YOTH, E2PYDAY=@E2PYDAY, E2YDAYS=@E2YDAYS, E2PYWKS=@E2PYWKS, E2YWKS=@E2YWKS, E2PQREG=@E2PQREG, E2QREG=@E2QREG, E2PQOT=@E2PQOT, E2QOT=@E2QOT, E2PQOP=@E2PQOP, E2QOP=@E2QOP, E2PQGRS=@E2PQGRS, E2QGRS=@E2QGRS, E2PQRGH=@E2PQRGH, E2QREGH=@E2QREGH, E2PQOTH=@E2PQOTH, E2QOTH=@E2QOTH, E2PQDAY=@E2PQDAY, E2QDAYS=@E2QDAYS, E2PQWKS=@E2PQWKS, E2QWKS=@E2QWKS, E2PMREG=@E2PMREG, E2MREG=@E2MREG, E2PMOT=@E2PMOT, E2MOT=@E2MOT, E2PMOP=@E2PMOP, E2MOP=@E2MOP, E2PMGRS=@E2PMGRS, E2MGRS=@E2MGRS, E2PMRGH=@E2PMRGH, E2MREGH=@E2MREGH, E2PMOTH=@E2PMOTH, E2MOTH=@E2MOTH, E2PMDAY=@E2PMDAY, E2MDAYS=@E2MDAYS, E2PMWKS=@E2PMWKS, E2MWKS=@E2MWKS, E2USEFD=@E2USEFD, E2CPTAX=@E2CPTAX, E2CYTAX=@E2CYTAX, E2CPTXB=@E2CPTXB, E2CYTXB=@E2CYTXB, E2CPSUB=@E2CPSUB, E2CYSUB=@E2CYSUB, E2EPTAX=@E2EPTAX, E2EYTAX=@E2EYTAX, E2EPTXB=@E2EPTXB, E2EYTXB=@E2EYTXB, E2EPSUB=@E2EPSUB, E2EYSUB=@E2EYSUB, E2SPSSN=@E2SPSSN WHERE                                   EMPID2=@Original_EMPID2 and E2WORK2=@Original_E2WORK2 and E2FSTAT=@Original_E2FSTAT and E2PEX=@Original_E2PEX and E2TAXCD=@Original_E2TAXCD and E2TXCDA=@Original_E2TXCDA and E2TXCD3=@Original_E2TXCD3 and E2TXDED=@Original_E2TXDED and E2PERCR=@Original_E2PERCR and E2PTCDT=@Original_E2PTCDT and E2PRCR=@Original_E2PRCR and E2PYREG=@Original_E2PYREG and E2YREG=@Original_E2YREG and E2PYOT=@Original_E2PYOT and E2YOT=@Original_E2YOT and E2PYOP=@Original_E2PYOP and E2YOP=@Original_E2YOP and E2PYGRS=@Original_E2PYGRS an")]
        public static System.Data.DataTable spEmployeeStates_UPDATE(
            string __paramEMPID2, 
            string __paramOriginal_EMPID2, 
            string __paramE2WORK2, 
            string __paramOriginal_E2WORK2, 
            string __paramE2FSTAT, 
            string __paramOriginal_E2FSTAT, 
            byte __paramE2PEX, 
            byte __paramOriginal_E2PEX, 
            byte __paramE2TAXCD, 
            byte __paramOriginal_E2TAXCD, 
            string __paramE2TXCDA, 
            string __paramOriginal_E2TXCDA, 
            string __paramE2TXCD3, 
            string __paramOriginal_E2TXCD3, 
            double __paramE2TXDED, 
            double __paramOriginal_E2TXDED, 
            double __paramE2PERCR, 
            double __paramOriginal_E2PERCR, 
            object __paramE2PTCDT, 
            object __paramOriginal_E2PTCDT, 
            double __paramE2PRCR, 
            double __paramOriginal_E2PRCR, 
            double __paramE2PYREG, 
            double __paramOriginal_E2PYREG, 
            double __paramE2YREG, 
            double __paramOriginal_E2YREG, 
            double __paramE2PYOT, 
            double __paramOriginal_E2PYOT, 
            double __paramE2YOT, 
            double __paramOriginal_E2YOT, 
            double __paramE2PYOP, 
            double __paramOriginal_E2PYOP, 
            double __paramE2YOP, 
            double __paramOriginal_E2YOP, 
            double __paramE2PYGRS, 
            double __paramOriginal_E2PYGRS, 
            double __paramE2YGRS, 
            double __paramOriginal_E2YGRS, 
            double __paramE2PYRGH, 
            double __paramOriginal_E2PYRGH, 
            double __paramE2YREGH, 
            double __paramOriginal_E2YREGH, 
            double __paramE2PYOTH, 
            double __paramOriginal_E2PYOTH, 
            double __paramE2YOTH, 
            double __paramOriginal_E2YOTH, 
            short __paramE2PYDAY, 
            short __paramOriginal_E2PYDAY, 
            short __paramE2YDAYS, 
            short __paramOriginal_E2YDAYS, 
            double __paramE2PYWKS, 
            double __paramOriginal_E2PYWKS, 
            double __paramE2YWKS, 
            double __paramOriginal_E2YWKS, 
            double __paramE2PQREG, 
            double __paramOriginal_E2PQREG, 
            double __paramE2QREG, 
            double __paramOriginal_E2QREG, 
            double __paramE2PQOT, 
            double __paramOriginal_E2PQOT, 
            double __paramE2QOT, 
            double __paramOriginal_E2QOT, 
            double __paramE2PQOP, 
            double __paramOriginal_E2PQOP, 
            double __paramE2QOP, 
            double __paramOriginal_E2QOP, 
            double __paramE2PQGRS, 
            double __paramOriginal_E2PQGRS, 
            double __paramE2QGRS, 
            double __paramOriginal_E2QGRS, 
            double __paramE2PQRGH, 
            double __paramOriginal_E2PQRGH, 
            double __paramE2QREGH, 
            double __paramOriginal_E2QREGH, 
            double __paramE2PQOTH, 
            double __paramOriginal_E2PQOTH, 
            double __paramE2QOTH, 
            double __paramOriginal_E2QOTH, 
            short __paramE2PQDAY, 
            short __paramOriginal_E2PQDAY, 
            short __paramE2QDAYS, 
            short __paramOriginal_E2QDAYS, 
            double __paramE2PQWKS, 
            double __paramOriginal_E2PQWKS, 
            double __paramE2QWKS, 
            double __paramOriginal_E2QWKS, 
            double __paramE2PMREG, 
            double __paramOriginal_E2PMREG, 
            double __paramE2MREG, 
            double __paramOriginal_E2MREG, 
            double __paramE2PMOT, 
            double __paramOriginal_E2PMOT, 
            double __paramE2MOT, 
            double __paramOriginal_E2MOT, 
            double __paramE2PMOP, 
            double __paramOriginal_E2PMOP, 
            double __paramE2MOP, 
            double __paramOriginal_E2MOP, 
            double __paramE2PMGRS, 
            double __paramOriginal_E2PMGRS, 
            double __paramE2MGRS, 
            double __paramOriginal_E2MGRS, 
            double __paramE2PMRGH, 
            double __paramOriginal_E2PMRGH, 
            double __paramE2MREGH, 
            double __paramOriginal_E2MREGH, 
            double __paramE2PMOTH, 
            double __paramOriginal_E2PMOTH, 
            double __paramE2MOTH, 
            double __paramOriginal_E2MOTH, 
            short __paramE2PMDAY, 
            short __paramOriginal_E2PMDAY, 
            short __paramE2MDAYS, 
            short __paramOriginal_E2MDAYS, 
            double __paramE2PMWKS, 
            double __paramOriginal_E2PMWKS, 
            double __paramE2MWKS, 
            double __paramOriginal_E2MWKS, 
            bool __paramE2USEFD, 
            bool __paramOriginal_E2USEFD, 
            double __paramE2CPTAX, 
            double __paramOriginal_E2CPTAX, 
            double __paramE2CYTAX, 
            double __paramOriginal_E2CYTAX, 
            double __paramE2CPTXB, 
            double __paramOriginal_E2CPTXB, 
            double __paramE2CYTXB, 
            double __paramOriginal_E2CYTXB, 
            double __paramE2CPSUB, 
            double __paramOriginal_E2CPSUB, 
            double __paramE2CYSUB, 
            double __paramOriginal_E2CYSUB, 
            double __paramE2EPTAX, 
            double __paramOriginal_E2EPTAX, 
            double __paramE2EYTAX, 
            double __paramOriginal_E2EYTAX, 
            double __paramE2EPTXB, 
            double __paramOriginal_E2EPTXB, 
            double __paramE2EYTXB, 
            double __paramOriginal_E2EYTXB, 
            double __paramE2EPSUB, 
            double __paramOriginal_E2EPSUB, 
            double __paramE2EYSUB, 
            double __paramOriginal_E2EYSUB, 
            uint __paramE2SPSSN, 
            uint __paramOriginal_E2SPSSN, 
            IDataBridge dbconnection, 
            out int recordsaffected) {
            // The connection is checked before any hashtable is built. A null bridge therefore
            // fails at once instead of after packing all 146 arguments.
            if ((dbconnection == null)) {
                // recordsaffected is not yet assigned here. C# accepts that because a throw leaves
                // the method without returning, so the caller's out variable is never read on this
                // path.
                throw new StoredProcedureException("Bad Connection");
            }
            // Gives the out parameter a defined value before the bridge call. ExecuteNonQuery then
            // assigns it again through its own out argument, and the count it reports is what the
            // caller sees.
            recordsaffected = 0;
            // outputparams holds the new values, one entry per column, keyed by the bare column
            // name that appears in the recorded SET list. A Hashtable keeps no order, so the
            // pairing with columns rests on the key text alone. Add throws ArgumentException on a
            // repeated key, so each column can appear only once, and 73 entries are added in all.
            Hashtable outputparams = new Hashtable();
            // Strings go in as passed. Hashtable accepts a null value, so a null EMPID2 is stored
            // as a null entry rather than rejected here.
            outputparams.Add("EMPID2", __paramEMPID2);
            outputparams.Add("E2WORK2", __paramE2WORK2);
            outputparams.Add("E2FSTAT", __paramE2FSTAT);
            // Byte arguments are boxed as System.Byte, so the bridge receives an object whose
            // runtime type is byte, not int. This matches the !Byte entries in the call attribute.
            // Values above 255 cannot reach this point because the parameter type already limits
            // the range.
            outputparams.Add("E2PEX", __paramE2PEX);
            outputparams.Add("E2TAXCD", __paramE2TAXCD);
            outputparams.Add("E2TXCDA", __paramE2TXCDA);
            outputparams.Add("E2TXCD3", __paramE2TXCD3);
            // The cast converts a double to double and leaves the value unchanged. The boxed
            // object is a System.Double, the same as in the entries that omit the cast. The same
            // holds for every double entry below.
            outputparams.Add("E2TXDED", ((double)(__paramE2TXDED)));
            outputparams.Add("E2PERCR", ((double)(__paramE2PERCR)));
            // E2PTCDT is the only argument typed object. Null or DBNull is stored unchanged so the
            // bridge can write an empty date. Anything else goes through Convert.ToDateTime: a
            // boxed DateTime passes through as is, a string is parsed with the current culture,
            // and an unparsable string throws FormatException before the bridge is called.
            outputparams.Add("E2PTCDT", ((__paramE2PTCDT == null) 
                            || (__paramE2PTCDT is System.DBNull) ? __paramE2PTCDT : System.Convert.ToDateTime(__paramE2PTCDT)));
            // From here on the double entries follow the column order of the SET list, so an added
            // column is easiest to check when it is placed in the same position.
            outputparams.Add("E2PRCR", ((double)(__paramE2PRCR)));
            outputparams.Add("E2PYREG", ((double)(__paramE2PYREG)));
            outputparams.Add("E2YREG", ((double)(__paramE2YREG)));
            outputparams.Add("E2PYOT", ((double)(__paramE2PYOT)));
            outputparams.Add("E2YOT", ((double)(__paramE2YOT)));
            outputparams.Add("E2PYOP", ((double)(__paramE2PYOP)));
            outputparams.Add("E2YOP", ((double)(__paramE2YOP)));
            // E2PYGRS and E2YGRS sit at the same position in the recorded query where its text is
            // split between two attribute pieces. The hashtable entry does not depend on that
            // split.
            outputparams.Add("E2PYGRS", ((double)(__paramE2PYGRS)));
            outputparams.Add("E2YGRS", ((double)(__paramE2YGRS)));
            outputparams.Add("E2PYRGH", ((double)(__paramE2PYRGH)));
            outputparams.Add("E2YREGH", ((double)(__paramE2YREGH)));
            outputparams.Add("E2PYOTH", ((double)(__paramE2PYOTH)));
            outputparams.Add("E2YOTH", ((double)(__paramE2YOTH)));
            // Int16 arguments are boxed as System.Int16, matching the !Int16 entries in the call
            // attribute. The caller must narrow larger counts before calling. An unchecked cast of
            // 40000 to short wraps to -25536 (40000 minus 65536), and that wrapped value is what
            // would be written.
            outputparams.Add("E2PYDAY", __paramE2PYDAY);
            outputparams.Add("E2YDAYS", __paramE2YDAYS);
            // E2PYWKS and E2YWKS are doubles, unlike the neighbouring Int16 pair, so fractional
            // values such as 2.5 are kept as passed.
            outputparams.Add("E2PYWKS", ((double)(__paramE2PYWKS)));
            outputparams.Add("E2YWKS", ((double)(__paramE2YWKS)));
            outputparams.Add("E2PQREG", ((double)(__paramE2PQREG)));
            outputparams.Add("E2QREG", ((double)(__paramE2QREG)));
            outputparams.Add("E2PQOT", ((double)(__paramE2PQOT)));
            outputparams.Add("E2QOT", ((double)(__paramE2QOT)));
            outputparams.Add("E2PQOP", ((double)(__paramE2PQOP)));
            outputparams.Add("E2QOP", ((double)(__paramE2QOP)));
            outputparams.Add("E2PQGRS", ((double)(__paramE2PQGRS)));
            outputparams.Add("E2QGRS", ((double)(__paramE2QGRS)));
            outputparams.Add("E2PQRGH", ((double)(__paramE2PQRGH)));
            outputparams.Add("E2QREGH", ((double)(__paramE2QREGH)));
            outputparams.Add("E2PQOTH", ((double)(__paramE2PQOTH)));
            outputparams.Add("E2QOTH", ((double)(__paramE2QOTH)));
            // Same Int16 boxing as E2PYDAY and E2YDAYS, applied to the E2PQDAY and E2QDAYS pair.
            // Each of the three sixteen-column groups has exactly one such Int16 pair.
            outputparams.Add("E2PQDAY", __paramE2PQDAY);
            outputparams.Add("E2QDAYS", __paramE2QDAYS);
            outputparams.Add("E2PQWKS", ((double)(__paramE2PQWKS)));
            outputparams.Add("E2QWKS", ((double)(__paramE2QWKS)));
            // The third sixteen-column group starts here. It repeats the same layout and types as
            // the E2PY and E2PQ groups: doubles, except the day pair.
            outputparams.Add("E2PMREG", ((double)(__paramE2PMREG)));
            outputparams.Add("E2MREG", ((double)(__paramE2MREG)));
            outputparams.Add("E2PMOT", ((double)(__paramE2PMOT)));
            outputparams.Add("E2MOT", ((double)(__paramE2MOT)));
            outputparams.Add("E2PMOP", ((double)(__paramE2PMOP)));
            outputparams.Add("E2MOP", ((double)(__paramE2MOP)));
            outputparams.Add("E2PMGRS", ((double)(__paramE2PMGRS)));
            outputparams.Add("E2MGRS", ((double)(__paramE2MGRS)));
            outputparams.Add("E2PMRGH", ((double)(__paramE2PMRGH)));
            outputparams.Add("E2MREGH", ((double)(__paramE2MREGH)));
            outputparams.Add("E2PMOTH", ((double)(__paramE2PMOTH)));
            outputparams.Add("E2MOTH", ((double)(__paramE2MOTH)));
            // Int16 pair of the third group, boxed the same way as the two before it.
            outputparams.Add("E2PMDAY", __paramE2PMDAY);
            outputparams.Add("E2MDAYS", __paramE2MDAYS);
            outputparams.Add("E2PMWKS", ((double)(__paramE2PMWKS)));
            outputparams.Add("E2MWKS", ((double)(__paramE2MWKS)));
            // E2USEFD is the only boolean column. It is boxed as System.Boolean, matching the
            // !Boolean entry in the call attribute.
            outputparams.Add("E2USEFD", __paramE2USEFD);
            // The twelve entries from E2CPTAX to E2EYSUB are plain doubles in the same order as
            // the recorded SET list.
            outputparams.Add("E2CPTAX", ((double)(__paramE2CPTAX)));
            outputparams.Add("E2CYTAX", ((double)(__paramE2CYTAX)));
            outputparams.Add("E2CPTXB", ((double)(__paramE2CPTXB)));
            outputparams.Add("E2CYTXB", ((double)(__paramE2CYTXB)));
            outputparams.Add("E2CPSUB", ((double)(__paramE2CPSUB)));
            outputparams.Add("E2CYSUB", ((double)(__paramE2CYSUB)));
            outputparams.Add("E2EPTAX", ((double)(__paramE2EPTAX)));
            outputparams.Add("E2EYTAX", ((double)(__paramE2EYTAX)));
            outputparams.Add("E2EPTXB", ((double)(__paramE2EPTXB)));
            outputparams.Add("E2EYTXB", ((double)(__paramE2EYTXB)));
            outputparams.Add("E2EPSUB", ((double)(__paramE2EPSUB)));
            outputparams.Add("E2EYSUB", ((double)(__paramE2EYSUB)));
            // E2SPSSN is the only unsigned parameter, boxed as System.UInt32 with a range of 0 to
            // 4294967295. A caller holding a signed int must convert it, and a negative int cannot
            // be represented.
            outputparams.Add("E2SPSSN", __paramE2SPSSN);
            // inputparams holds every argument except the connection and the out count, 146
            // entries in all. Each key is the exact parameter name with its __param prefix. The
            // filter string passed to ExecuteNonQuery names its keys the same way, so renaming a
            // parameter also means renaming its key here and its occurrence in that string.
            Hashtable inputparams = new Hashtable();
            // New values are stored here as well, beside their originals. Unlike outputparams,
            // these entries go in as passed, without any conversion.
            inputparams.Add("__paramEMPID2", __paramEMPID2);
            inputparams.Add("__paramOriginal_EMPID2", __paramOriginal_EMPID2);
            inputparams.Add("__paramE2WORK2", __paramE2WORK2);
            inputparams.Add("__paramOriginal_E2WORK2", __paramOriginal_E2WORK2);
            inputparams.Add("__paramE2FSTAT", __paramE2FSTAT);
            inputparams.Add("__paramOriginal_E2FSTAT", __paramOriginal_E2FSTAT);
            inputparams.Add("__paramE2PEX", __paramE2PEX);
            inputparams.Add("__paramOriginal_E2PEX", __paramOriginal_E2PEX);
            inputparams.Add("__paramE2TAXCD", __paramE2TAXCD);
            inputparams.Add("__paramOriginal_E2TAXCD", __paramOriginal_E2TAXCD);
            inputparams.Add("__paramE2TXCDA", __paramE2TXCDA);
            inputparams.Add("__paramOriginal_E2TXCDA", __paramOriginal_E2TXCDA);
            inputparams.Add("__paramE2TXCD3", __paramE2TXCD3);
            inputparams.Add("__paramOriginal_E2TXCD3", __paramOriginal_E2TXCD3);
            // No cast is applied here. The parameters are already double, so the boxed type is the
            // same as in the matching outputparams entry.
            inputparams.Add("__paramE2TXDED", __paramE2TXDED);
            // The filter tests originals for equality, so an original double must be the exact
            // value that was read, not a recomputed one. For example, 0.1 + 0.2 gives
            // 0.30000000000000004, which does not equal a stored 0.3, so that clause would not
            // match.
            inputparams.Add("__paramOriginal_E2TXDED", __paramOriginal_E2TXDED);
            inputparams.Add("__paramE2PERCR", __paramE2PERCR);
            inputparams.Add("__paramOriginal_E2PERCR", __paramOriginal_E2PERCR);
            // This entry keeps the raw E2PTCDT object, not the converted value. If the caller
            // passed a string, inputparams holds that string while outputparams holds the DateTime
            // parsed from it.
            inputparams.Add("__paramE2PTCDT", __paramE2PTCDT);
            // Original_E2PTCDT is never run through Convert.ToDateTime. Whatever object the caller
            // passes is exactly what the filter clause for E2PTCDT receives.
            inputparams.Add("__paramOriginal_E2PTCDT", __paramOriginal_E2PTCDT);
            inputparams.Add("__paramE2PRCR", __paramE2PRCR);
            inputparams.Add("__paramOriginal_E2PRCR", __paramOriginal_E2PRCR);
            inputparams.Add("__paramE2PYREG", __paramE2PYREG);
            inputparams.Add("__paramOriginal_E2PYREG", __paramOriginal_E2PYREG);
            inputparams.Add("__paramE2YREG", __paramE2YREG);
            inputparams.Add("__paramOriginal_E2YREG", __paramOriginal_E2YREG);
            inputparams.Add("__paramE2PYOT", __paramE2PYOT);
            inputparams.Add("__paramOriginal_E2PYOT", __paramOriginal_E2PYOT);
            inputparams.Add("__paramE2YOT", __paramE2YOT);
            inputparams.Add("__paramOriginal_E2YOT", __paramOriginal_E2YOT);
            inputparams.Add("__paramE2PYOP", __paramE2PYOP);
            inputparams.Add("__paramOriginal_E2PYOP", __paramOriginal_E2PYOP);
            inputparams.Add("__paramE2YOP", __paramE2YOP);
            inputparams.Add("__paramOriginal_E2YOP", __paramOriginal_E2YOP);
            // The recorded query text breaks after this pair ("E2PYGRS an"), and the attribute on
            // the method continues from "d E2YGRS". The hashtable itself has no such split.
            inputparams.Add("__paramE2PYGRS", __paramE2PYGRS);
            inputparams.Add("__paramOriginal_E2PYGRS", __paramOriginal_E2PYGRS);
            inputparams.Add("__paramE2YGRS", __paramE2YGRS);
            inputparams.Add("__paramOriginal_E2YGRS", __paramOriginal_E2YGRS);
            inputparams.Add("__paramE2PYRGH", __paramE2PYRGH);
            inputparams.Add("__paramOriginal_E2PYRGH", __paramOriginal_E2PYRGH);
            inputparams.Add("__paramE2YREGH", __paramE2YREGH);
            inputparams.Add("__paramOriginal_E2YREGH", __paramOriginal_E2YREGH);
            inputparams.Add("__paramE2PYOTH", __paramE2PYOTH);
            inputparams.Add("__paramOriginal_E2PYOTH", __paramOriginal_E2PYOTH);
            inputparams.Add("__paramE2YOTH", __paramE2YOTH);
            inputparams.Add("__paramOriginal_E2YOTH", __paramOriginal_E2YOTH);
            // Int16 values are boxed as Int16 in this table too, so new and original day counts
            // keep the same runtime type in both tables.
            inputparams.Add("__paramE2PYDAY", __paramE2PYDAY);
            inputparams.Add("__paramOriginal_E2PYDAY", __paramOriginal_E2PYDAY);
            inputparams.Add("__paramE2YDAYS", __paramE2YDAYS);
            inputparams.Add("__paramOriginal_E2YDAYS", __paramOriginal_E2YDAYS);
            inputparams.Add("__paramE2PYWKS", __paramE2PYWKS);
            inputparams.Add("__paramOriginal_E2PYWKS", __paramOriginal_E2PYWKS);
            inputparams.Add("__paramE2YWKS", __paramE2YWKS);
            inputparams.Add("__paramOriginal_E2YWKS", __paramOriginal_E2YWKS);
            inputparams.Add("__paramE2PQREG", __paramE2PQREG);
            inputparams.Add("__paramOriginal_E2PQREG", __paramOriginal_E2PQREG);
            inputparams.Add("__paramE2QREG", __paramE2QREG);
            inputparams.Add("__paramOriginal_E2QREG", __paramOriginal_E2QREG);
            inputparams.Add("__paramE2PQOT", __paramE2PQOT);
            inputparams.Add("__paramOriginal_E2PQOT", __paramOriginal_E2PQOT);
            inputparams.Add("__paramE2QOT", __paramE2QOT);
            inputparams.Add("__paramOriginal_E2QOT", __paramOriginal_E2QOT);
            inputparams.Add("__paramE2PQOP", __paramE2PQOP);
            inputparams.Add("__paramOriginal_E2PQOP", __paramOriginal_E2PQOP);
            inputparams.Add("__paramE2QOP", __paramE2QOP);
            inputparams.Add("__paramOriginal_E2QOP", __paramOriginal_E2QOP);
            inputparams.Add("__paramE2PQGRS", __paramE2PQGRS);
            inputparams.Add("__paramOriginal_E2PQGRS", __paramOriginal_E2PQGRS);
            inputparams.Add("__paramE2QGRS", __paramE2QGRS);
            inputparams.Add("__paramOriginal_E2QGRS", __paramOriginal_E2QGRS);
            inputparams.Add("__paramE2PQRGH", __paramE2PQRGH);
            inputparams.Add("__paramOriginal_E2PQRGH", __paramOriginal_E2PQRGH);
            inputparams.Add("__paramE2QREGH", __paramE2QREGH);
            inputparams.Add("__paramOriginal_E2QREGH", __paramOriginal_E2QREGH);
            inputparams.Add("__paramE2PQOTH", __paramE2PQOTH);
            inputparams.Add("__paramOriginal_E2PQOTH", __paramOriginal_E2PQOTH);
            inputparams.Add("__paramE2QOTH", __paramE2QOTH);
            inputparams.Add("__paramOriginal_E2QOTH", __paramOriginal_E2QOTH);
            inputparams.Add("__paramE2PQDAY", __paramE2PQDAY);
            inputparams.Add("__paramOriginal_E2PQDAY", __paramOriginal_E2PQDAY);
            inputparams.Add("__paramE2QDAYS", __paramE2QDAYS);
            inputparams.Add("__paramOriginal_E2QDAYS", __paramOriginal_E2QDAYS);
            inputparams.Add("__paramE2PQWKS", __paramE2PQWKS);
            inputparams.Add("__paramOriginal_E2PQWKS", __paramOriginal_E2PQWKS);
            inputparams.Add("__paramE2QWKS", __paramE2QWKS);
            inputparams.Add("__paramOriginal_E2QWKS", __paramOriginal_E2QWKS);
            inputparams.Add("__paramE2PMREG", __paramE2PMREG);
            inputparams.Add("__paramOriginal_E2PMREG", __paramOriginal_E2PMREG);
            inputparams.Add("__paramE2MREG", __paramE2MREG);
            inputparams.Add("__paramOriginal_E2MREG", __paramOriginal_E2MREG);
            inputparams.Add("__paramE2PMOT", __paramE2PMOT);
            inputparams.Add("__paramOriginal_E2PMOT", __paramOriginal_E2PMOT);
            inputparams.Add("__paramE2MOT", __paramE2MOT);
            inputparams.Add("__paramOriginal_E2MOT", __paramOriginal_E2MOT);
            inputparams.Add("__paramE2PMOP", __paramE2PMOP);
            inputparams.Add("__paramOriginal_E2PMOP", __paramOriginal_E2PMOP);
            inputparams.Add("__paramE2MOP", __paramE2MOP);
            inputparams.Add("__paramOriginal_E2MOP", __paramOriginal_E2MOP);
            inputparams.Add("__paramE2PMGRS", __paramE2PMGRS);
            inputparams.Add("__paramOriginal_E2PMGRS", __paramOriginal_E2PMGRS);
            inputparams.Add("__paramE2MGRS", __paramE2MGRS);
            inputparams.Add("__paramOriginal_E2MGRS", __paramOriginal_E2MGRS);
            inputparams.Add("__paramE2PMRGH", __paramE2PMRGH);
            inputparams.Add("__paramOriginal_E2PMRGH", __paramOriginal_E2PMRGH);
            inputparams.Add("__paramE2MREGH", __paramE2MREGH);
            inputparams.Add("__paramOriginal_E2MREGH", __paramOriginal_E2MREGH);
            inputparams.Add("__paramE2PMOTH", __paramE2PMOTH);
            inputparams.Add("__paramOriginal_E2PMOTH", __paramOriginal_E2PMOTH);
            inputparams.Add("__paramE2MOTH", __paramE2MOTH);
            inputparams.Add("__paramOriginal_E2MOTH", __paramOriginal_E2MOTH);
            inputparams.Add("__paramE2PMDAY", __paramE2PMDAY);
            inputparams.Add("__paramOriginal_E2PMDAY", __paramOriginal_E2PMDAY);
            inputparams.Add("__paramE2MDAYS", __paramE2MDAYS);
            inputparams.Add("__paramOriginal_E2MDAYS", __paramOriginal_E2MDAYS);
            inputparams.Add("__paramE2PMWKS", __paramE2PMWKS);
            inputparams.Add("__paramOriginal_E2PMWKS", __paramOriginal_E2PMWKS);
            inputparams.Add("__paramE2MWKS", __paramE2MWKS);
            inputparams.Add("__paramOriginal_E2MWKS", __paramOriginal_E2MWKS);
            // The boolean pair goes in unchanged. With two possible values, an original that
            // differs from the stored one leaves the E2USEFD clause unmatched.
            inputparams.Add("__paramE2USEFD", __paramE2USEFD);
            inputparams.Add("__paramOriginal_E2USEFD", __paramOriginal_E2USEFD);
            inputparams.Add("__paramE2CPTAX", __paramE2CPTAX);
            inputparams.Add("__paramOriginal_E2CPTAX", __paramOriginal_E2CPTAX);
            inputparams.Add("__paramE2CYTAX", __paramE2CYTAX);
            inputparams.Add("__paramOriginal_E2CYTAX", __paramOriginal_E2CYTAX);
            inputparams.Add("__paramE2CPTXB", __paramE2CPTXB);
            inputparams.Add("__paramOriginal_E2CPTXB", __paramOriginal_E2CPTXB);
            inputparams.Add("__paramE2CYTXB", __paramE2CYTXB);
            inputparams.Add("__paramOriginal_E2CYTXB", __paramOriginal_E2CYTXB);
            inputparams.Add("__paramE2CPSUB", __paramE2CPSUB);
            inputparams.Add("__paramOriginal_E2CPSUB", __paramOriginal_E2CPSUB);
            inputparams.Add("__paramE2CYSUB", __paramE2CYSUB);
            inputparams.Add("__paramOriginal_E2CYSUB", __paramOriginal_E2CYSUB);
            inputparams.Add("__paramE2EPTAX", __paramE2EPTAX);
            inputparams.Add("__paramOriginal_E2EPTAX", __paramOriginal_E2EPTAX);
            inputparams.Add("__paramE2EYTAX", __paramE2EYTAX);
            inputparams.Add("__paramOriginal_E2EYTAX", __paramOriginal_E2EYTAX);
            inputparams.Add("__paramE2EPTXB", __paramE2EPTXB);
            inputparams.Add("__paramOriginal_E2EPTXB", __paramOriginal_E2EPTXB);
            inputparams.Add("__paramE2EYTXB", __paramE2EYTXB);
            inputparams.Add("__paramOriginal_E2EYTXB", __paramOriginal_E2EYTXB);
            inputparams.Add("__paramE2EPSUB", __paramE2EPSUB);
            inputparams.Add("__paramOriginal_E2EPSUB", __paramOriginal_E2EPSUB);
            inputparams.Add("__paramE2EYSUB", __paramE2EYSUB);
            inputparams.Add("__paramOriginal_E2EYSUB", __paramOriginal_E2EYSUB);
            // E2SPSSN is the last pair, and its clause closes the filter string below. A new
            // column added after it must also extend the filter, keeping the AND separator.
            inputparams.Add("__paramE2SPSSN", __paramE2SPSSN);
            inputparams.Add("__paramOriginal_E2SPSSN", __paramOriginal_E2SPSSN);
            // Starts as an empty table with no columns and is handed to the bridge to fill.
            // Whether it gains columns decides what the method returns.
            System.Data.DataTable retvalue = new System.Data.DataTable();
            // Passes the same table name as StoredProcedureTableNameAttribute, QueryType.Update,
            // both hashtables, the result table and the out count. The filter joins one "COLUMN =
            // __paramOriginal_COLUMN" clause per column with AND. The literal fragments split
            // mid-name, as in "__paramOriginal_E2TX" + "DED", so edits must keep whole names after
            // joining. Under the recorded SQL, a row whose E2PEX was read as 2 but has since
            // become 3 fails that clause and is not updated.
            dbconnection.ExecuteNonQuery("PRM_MASTER_EMPLOYEE_STATE", " EMPID2 = __paramOriginal_EMPID2   AND   E2WORK2 = __paramOriginal_E2WORK2   AND  " +
                    " E2FSTAT = __paramOriginal_E2FSTAT   AND   E2PEX = __paramOriginal_E2PEX   AND" +
                    "   E2TAXCD = __paramOriginal_E2TAXCD   AND   E2TXCDA = __paramOriginal_E2TXCDA " +
                    "  AND   E2TXCD3 = __paramOriginal_E2TXCD3   AND   E2TXDED = __paramOriginal_E2TX" +
                    "DED   AND   E2PERCR = __paramOriginal_E2PERCR   AND   E2PTCDT = __paramOriginal_" +
                    "E2PTCDT   AND   E2PRCR = __paramOriginal_E2PRCR   AND   E2PYREG = __paramOrigina" +
                    "l_E2PYREG   AND   E2YREG = __paramOriginal_E2YREG   AND   E2PYOT = __paramOrigin" +
                    "al_E2PYOT   AND   E2YOT = __paramOriginal_E2YOT   AND   E2PYOP = __paramOriginal" +
                    "_E2PYOP   AND   E2YOP = __paramOriginal_E2YOP   AND   E2PYGRS = __paramOriginal_" +
                    "E2PYGRS   AND   E2YGRS = __paramOriginal_E2YGRS   AND   E2PYRGH = __paramOrigina" +
                    "l_E2PYRGH   AND   E2YREGH = __paramOriginal_E2YREGH   AND   E2PYOTH = __paramOri" +
                    "ginal_E2PYOTH   AND   E2YOTH = __paramOriginal_E2YOTH   AND   E2PYDAY = __paramO" +
                    "riginal_E2PYDAY   AND   E2YDAYS = __paramOriginal_E2YDAYS   AND   E2PYWKS = __pa" +
                    "ramOriginal_E2PYWKS   AND   E2YWKS = __paramOriginal_E2YWKS   AND   E2PQREG = __p" +
                    "aramOriginal_E2PQREG   AND   E2QREG = __paramOriginal_E2QREG   AND   E2PQOT = __p" +
                    "aramOriginal_E2PQOT   AND   E2QOT = __paramOriginal_E2QOT   AND   E2PQOP = __para" +
                    "mOriginal_E2PQOP   AND   E2QOP = __paramOriginal_E2QOP   AND   E2PQGRS = __paramO" +
                    "riginal_E2PQGRS   AND   E2QGRS = __paramOriginal_E2QGRS   AND   E2PQRGH = __param" +
                    "Original_E2PQRGH   AND   E2QREGH = __paramOriginal_E2QREGH   AND   E2PQOTH = __pa" +
                    "ramOriginal_E2PQOTH   AND   E2QOTH = __paramOriginal_E2QOTH   AND   E2PQDAY = __p" +
                    "aramOriginal_E2PQDAY   AND   E2QDAYS = __paramOriginal_E2QDAYS   AND   E2PQWKS = " +
                    "__paramOriginal_E2PQWKS   AND   E2QWKS = __paramOriginal_E2QWKS   AND   E2PMREG =" +
                    " __paramOriginal_E2PMREG   AND   E2MREG = __paramOriginal_E2MREG   AND   E2PMOT =" +
                    " __paramOriginal_E2PMOT   AND   E2MOT = __paramOriginal_E2MOT   AND   E2PMOP = __" +
                    "paramOriginal_E2PMOP   AND   E2MOP = __paramOriginal_E2MOP   AND   E2PMGRS = __par" +
                    "amOriginal_E2PMGRS   AND   E2MGRS = __paramOriginal_E2MGRS   AND   E2PMRGH = __par" +
                    "amOriginal_E2PMRGH   AND   E2MREGH = __paramOriginal_E2MREGH   AND   E2PMOTH = __p" +
                    "aramOriginal_E2PMOTH   AND   E2MOTH = __paramOriginal_E2MOTH   AND   E2PMDAY = __p" +
                    "aramOriginal_E2PMDAY   AND   E2MDAYS = __paramOriginal_E2MDAYS   AND   E2PMWKS = _" +
                    "_paramOriginal_E2PMWKS   AND   E2MWKS = __paramOriginal_E2MWKS   AND   E2USEFD = _" +
                    "_paramOriginal_E2USEFD   AND   E2CPTAX = __paramOriginal_E2CPTAX   AND   E2CYTAX " +
                    "= __paramOriginal_E2CYTAX   AND   E2CPTXB = __paramOriginal_E2CPTXB   AND   E2CYT" +
                    "XB = __paramOriginal_E2CYTXB   AND   E2CPSUB = __paramOriginal_E2CPSUB   AND   E2" +
                    "CYSUB = __paramOriginal_E2CYSUB   AND   E2EPTAX = __paramOriginal_E2EPTAX   AND  " +
                    " E2EYTAX = __paramOriginal_E2EYTAX   AND   E2EPTXB = __paramOriginal_E2EPTXB   AN" +
                    "D   E2EYTXB = __paramOriginal_E2EYTXB   AND   E2EPSUB = __paramOriginal_E2EPSUB" +
                    "   AND   E2EYSUB = __paramOriginal_E2EYSUB   AND   E2SPSSN = __paramOriginal_E2SPS" +
                    "SN ", inputparams, outputparams, QueryType.Update, retvalue, out recordsaffected);
            // Returns the table only when the bridge added at least one column. An update that
            // changes rows but leaves the table without columns still falls through to null.
            if ((retvalue.Columns.Count > 0)) {
                return retvalue;
            }
            // Callers must handle a null result. They learn the outcome from recordsaffected: a
            // zero there means no row matched every original value.
            return null;
        }
        #endregion
    }
}
