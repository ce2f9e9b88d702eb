/*
 * DataException that carries a legacy status code, a tsErrorCodes value, the operation, context
 * text and, optionally, the file's name and description. Getters expose these values, and
 * SetStatusCode is the only way to change one after construction.
 */
namespace Sage.Data.CRE.Transactional
{
    using Sage.Data.CRE;
    using System.Data;

    public class TSMarshalDataException : DataException, IDetailedLegacyDataException
    {
        protected short statusCode;
        protected tsErrorCodes errorCode;
        protected string operation;
        protected string context;
        protected string fileName;
        protected string fileDescription;

        /// <summary>
        /// This overload also copies FileName and FileDescription from fd. The other overloads
        /// leave those fields null.
        /// </summary>
        public TSMarshalDataException(short status, string operation, string reason, string context, tsErrorCodes code, FileDef fd) : base(reason)
        {
            this.fileName = fd.FileName;
            this.fileDescription = fd.FileDescription;
            this.statusCode = status;
            this.errorCode = code;
            this.context = context;
            this.operation = operation;
        }

        /// <summary>
        /// This overload has no file details, so fileName and fileDescription stay null.
        /// </summary>
        public TSMarshalDataException(short status, string operation, string reason, string context, tsErrorCodes code) : base(reason)
        {
            this.statusCode = status;
            this.errorCode = code;
            this.context = context;
            this.operation = operation;
        }

        /// <summary>
        /// Every field keeps its default here: status 0, default error code and null strings. The
        /// message is DataException's default.
        /// </summary>
        public TSMarshalDataException()
        {
        }

        public void SetStatusCode(short status)
        {
            this.statusCode = status;
        }

        public virtual short GetStatusCode()
        {
            return this.statusCode;
        }

        public virtual tsErrorCodes GetErrorCode()
        {
            return this.errorCode;
        }

        public virtual string GetContext()
        {
            return this.context;
        }

        public virtual string GetOperation()
        {
            return this.operation;
        }
    }
}
