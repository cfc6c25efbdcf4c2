/*
 * Data contract types for records of the Global Cache IR database: login results, accounts,
 * brands, device types, models, functions and IR codes. Only properties marked [DataMember] take
 * part in serialization, under their own property names, since no Name is given. Most types carry
 * a Links list of Rel/Href pairs pointing to related records. GCIRDBLogin wraps a status and
 * message around the Account it returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace TouchControl
{
    /// <summary>
    /// Internal, unlike the other contracts, and the only type that nests another contract as a
    /// single member.
    /// </summary>
    [DataContract]
    class GCIRDBLogin
    {
        [DataMember]
        public String Status { get; set; }
        [DataMember]
        public String Message { get; set; }
        [DataMember]
        public GCIRDBAccount Account { get; set; }
    }
    #region GlobalCacheIRDB Account XML type
    [DataContract]
    public class GCIRDBAccount
    {
        [DataMember]
        public String ApiKey { get; set; }
        [DataMember]
        public String Email { get; set; }
        [DataMember]
        public String Password { get; set; }
        [DataMember]
        public String NewPassword { get; set; }
        [DataMember]
        public Boolean IsLoggedIn { get; set; }
        /// <summary>
        /// Int32, so a missing element deserializes to 0.
        /// </summary>
        [DataMember]
        public Int32 CodesRequestedToday { get; set; }
        [DataMember]
        public String AccountType { get; set; }
        [DataMember]
        public List<GCIRDBLink> Links { get; set; }
    }
    #endregion
    #region GlobalCacheIRDB Brand XML type
    [DataContract]
    public class GCIRDBBrand
    {
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public List<GCIRDBLink> Links { get; set; }
    }
    #endregion
    #region GlobalCacheIRDB Type XML type
    [DataContract]
    public class GCIRDBType
    {
        [DataMember]
        public String Brand { get; set; }
        [DataMember]
        public String Type { get; set; }
        [DataMember]
        public List<GCIRDBLink> Links { get; set; }
    }
    #endregion
    #region GlobalCacheIRDB Model XML type
    [DataContract]
    public class GCIRDBModel
    {
        [DataMember]
        public String ID { get; set; }
        [DataMember]
        public String Brand { get; set; }
        [DataMember]
        public String Type { get; set; }
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public String Notes { get; set; }
        [DataMember]
        public List<GCIRDBLink> Links { get; set; }
    }
    #endregion
    #region GlobalCacheIRDB Function XML type
    /// <summary>
    /// Pairs a function name with the SetID of the code set it belongs to, the same key GCIRDBCode
    /// carries.
    /// </summary>
    [DataContract]
    public class GCIRDBFunction
    {
        [DataMember]
        public String SetID { get; set; }
        [DataMember]
        public String Function { get; set; }
    }
    #endregion
    #region GlobalCacheIRDB Code XML type
    [DataContract]
    public class GCIRDBCode
    {
        /// <summary>
        /// Not a [DataMember], so it is neither written nor read by the serializer and stays null
        /// after deserialization until set.
        /// </summary>
        public String NormalizedName { get; set; }
        [DataMember]
        public String Status { get; set; }
        [DataMember]
        public String Message { get; set; }
        /// <summary>
        /// Numeric result code next to Status and Message, separate from the code strings in Code1
        /// and Code2.
        /// </summary>
        [DataMember]
        public Int32 Code { get; set; }
        [DataMember]
        public String SetID { get; set; }
        [DataMember]
        public String Function { get; set; }
        [DataMember]
        public String Code1 { get; set; }
        [DataMember]
        public String Code2 { get; set; }
        /// <summary>
        /// Hex forms kept as strings alongside Code1 and Code2.
        /// </summary>
        [DataMember]
        public String HexCode1 { get; set; }
        [DataMember]
        public String HexCode2 { get; set; }
        [DataMember]
        public List<GCIRDBLink> Links { get; set; }
    }
    #endregion
    #region GlobalCacheIRDB Codes XML type
    /// <summary>
    /// Status-only reply: the same Status, Message and Code fields as GCIRDBCode without any code
    /// data.
    /// </summary>
    [DataContract]
    public class GCIRDBCodes
    {
        [DataMember]
        public String Status { get; set; }
        [DataMember]
        public String Message { get; set; }
        [DataMember]
        public Int32 Code { get; set; }
    }
    #endregion
    #region GlobalCacheIRDB Link XML type
    [DataContract]
    public class GCIRDBLink
    {
        [DataMember]
        public String Rel { get; set; }
        [DataMember]
        public String Href { get; set; }
    }
    #endregion
}
