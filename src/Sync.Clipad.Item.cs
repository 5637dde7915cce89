/*
 * Serializable data holders for a Clipad sync: a configuration, contact records, project records,
 * and short records carrying only an Id and a LastUpdate, the same pair the full contact and
 * project types hold. ClipadProject adds derived display strings built from its Boro, Block and
 * Lot values, plus value equality: an Equals pair, a matching hash code and equality operators,
 * all over the same set of properties. Every type is a plain mutable bag of get/set properties
 * with no validation, so null strings and null timestamps pass through untouched.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Clipad
{
    #region Classes

    /// <summary>
    /// Settings for the sync: an on/off flag, an Interval whose unit is not set here, a user Guid
    /// and two category Guids, all defaulting to false, zero and Guid.Empty until assigned.
    /// </summary>
    [Serializable]
    public class ClipadConfiguration
    {
        #region Fields

        private bool _isEnabled;
        private int _interval;
        private Guid _userId;
        private Guid _mainCategoryId;
        private Guid _secondaryCategoryId;

        #endregion

        #region Properties

        public bool IsEnabled{ get{ return _isEnabled; } set{ _isEnabled = value; } }
        public int Interval{ get{ return _interval; } set{ _interval = value; } }
        public Guid UserId{ get{ return _userId; } set{ _userId = value; } }
        public Guid MainCategoryId{ get{ return _mainCategoryId; } set{ _mainCategoryId = value; } }
        public Guid SecondaryCategoryId{ get{ return _secondaryCategoryId; } set{ _secondaryCategoryId = value; } }

        #endregion
    }

    /// <summary>
    /// Full contact record; all fields are strings except LastUpdate, so phone numbers, zip codes
    /// and status keep whatever text the source supplied.
    /// </summary>
    [Serializable]
    public class ClipadContact
    {
        #region Fields

        private string _id;
        private string _clientStatus;
        private string _clientName;
        private string _clientAdd1;
        private string _clientAdd2;
        private string _clientAdd3;
        private string _clientCityState;
        private string _clientZipCode;
        private string _clientAttention;
        private string _clientSalutation;
        private string _clientEmail;
        private string _clientEmail2;
        private string _clientEmail3;
        private string _clientBusPhone1;
        private string _clientBusPhone2;
        private string _clientFax;
        private string _clientResPhone;
        private DateTime? _lastUpdate;

        #endregion

        #region Properties

          public string Id{ get{ return _id; } set{ _id = value; } }
          public string ClientStatus{ get{ return _clientStatus; } set{ _clientStatus = value; } }
          public string ClientName{ get{ return _clientName; } set{ _clientName = value; } }
          public string ClientAdd1{ get{ return _clientAdd1; } set{ _clientAdd1 = value; } }
          public string ClientAdd2{ get{ return _clientAdd2; } set{ _clientAdd2 = value; } }
          public string ClientAdd3{ get{ return _clientAdd3; } set{ _clientAdd3 = value; } }
          public string ClientCityState{ get{ return _clientCityState; } set{ _clientCityState = value; } }
          public string ClientZipCode{ get{ return _clientZipCode; } set{ _clientZipCode = value; } }
          public string ClientAttention{ get{ return _clientAttention; } set{ _clientAttention = value; } }
          public string ClientSalutation{ get{ return _clientSalutation; } set{ _clientSalutation = value; } }
          public string ClientEmail{ get{ return _clientEmail; } set{ _clientEmail = value; } }
          public string ClientEmail2{ get{ return _clientEmail2; } set{ _clientEmail2 = value; } }
          public string ClientEmail3{ get{ return _clientEmail3; } set{ _clientEmail3 = value; } }
          public string ClientBusPhone1{ get{ return _clientBusPhone1; } set{ _clientBusPhone1 = value; } }
          public string ClientBusPhone2{ get{ return _clientBusPhone2; } set{ _clientBusPhone2 = value; } }
          public string ClientFax{ get{ return _clientFax; } set{ _clientFax = value; } }
          public string ClientResPhone{ get{ return _clientResPhone; } set{ _clientResPhone = value; } }
          public DateTime? LastUpdate{ get{ return _lastUpdate; } set{ _lastUpdate = value; } }

        #endregion

        #region To-String

        /// <summary>
        /// Returns ClientName as is, so a contact with no name yields null rather than an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            return ClientName;
        }

        #endregion
    }

    /// <summary>
    /// Holds just the Id and LastUpdate of a contact, without any of the name, address or phone
    /// fields.
    /// </summary>
    [Serializable]
    public class ClipadContactShort
    {
        #region Fields

        private string _id;
        private DateTime? _lastUpdate;

        #endregion

        #region Properties

        public string Id{ get{ return _id; } set{ _id = value; } }
        public DateTime? LastUpdate{ get{ return _lastUpdate; } set{ _lastUpdate = value; } }

        #endregion
    }

    /// <summary>
    /// Project record whose location is kept as Boro, Block, Lot and an optional HighLot, all as
    /// strings; unlike the contact types it has no Serializable attribute.
    /// </summary>
    public class ClipadProject
    {
        #region Fields

        private string _id;
        private string _projectId;
        private string _clientId;
        private string _boro;
        private string _block;
        private string _lot;
        private string _highLot;
        private string _active;
        private string _applicant;
        private string _streetNumber;
        private string _street;
        private string _zipCode;
        private string _taxClass;
        private string _bldgClass;
        private string _fileNo;
        private DateTime? _lastUpdate;
        private bool _archived;

        #endregion 

        #region Properties

        public string Id{ get{ return _id; } set{ _id = value; } }
        public string ProjectId { get{ return _projectId; } set{ _projectId = value; }}
        public string ClientId{ get{ return _clientId; } set{ _clientId = value; } }
        public string Boro{ get{ return _boro; } set{ _boro = value; } }
        public string Block{ get{ return _block; } set{ _block = value; } }
        public string Lot{ get{ return _lot; } set{ _lot = value; } }
        public string HighLot{ get{ return _highLot; } set{ _highLot = value; } }
        public string Active{ get{ return _active; } set{ _active = value; } }
        public string Applicant{ get{ return _applicant; } set{ _applicant = value; } }
        public string StreetNumber{ get{ return _streetNumber; } set{ _streetNumber = value; } }
        public string Street{ get{ return _street; } set{ _street = value; } }
        public string ZipCode{ get{ return _zipCode; } set{ _zipCode = value; } }
        public string TaxClass{ get{ return _taxClass; } set{ _taxClass = value; } }
        public string BldgClass{ get{ return _bldgClass; } set{ _bldgClass = value; } }
        public string FileNo{ get{ return _fileNo; } set{ _fileNo = value; } }
        public DateTime? LastUpdate{ get{ return _lastUpdate; } set{ _lastUpdate = value; } }
        public bool Archived{ get{ return _archived; } set{ _archived = value; } }

        /// <summary>
        /// Display name for the lot or lot range.
        /// </summary>
        public string Name
        {
            get
            {
                int highLot;

                // HighLot only shows when it parses as a positive integer: Boro "1", Block "200",
                // Lot "10", HighLot "15" gives "1, 200, 10-15", while HighLot null, "0", "-3" or
                // "abc" gives "1, 200, 10"; the original HighLot text is printed, so "015" stays
                // "015".
                if (int.TryParse(HighLot, out highLot) && highLot > 0)
                    return string.Format("{0}, {1}, {2}-{3}", Boro, Block, Lot, HighLot);

                return string.Format("{0}, {1}, {2}", Boro, Block, Lot);
            }
        }

        /// <summary>
        /// Joins the location and the record Id with dots and a dash: Boro "1", Block "200", Lot
        /// "10", Id "42" gives "1.200.10-42"; string.Format turns null parts into empty text, for
        /// example ".200.10-42".
        /// </summary>
        public string TicketId
        {
            get { return string.Format("{0}.{1}.{2}-{3}", Boro, Block, Lot, Id); }
        }

        #endregion

        #region Equality Members

        /// <summary>
        /// Value equality over sixteen properties, every property except Archived, so two projects
        /// that differ only in their archive flag compare equal.
        /// </summary>
        public bool Equals(ClipadProject other)
        {
            if (ReferenceEquals(other, this))
                return true;

            if (other == null)
                return false;

            // String == compares contents ordinally, and LastUpdate uses lifted nullable equality,
            // so two null timestamps match but a null and a set timestamp do not.
            return (ProjectId == other.ProjectId &&
                    ClientId == other.ClientId &&
                    Boro == other.Boro &&
                    Block == other.Block &&
                    Lot == other.Lot &&
                    HighLot == other.HighLot &&
                    Active == other.Active &&
                    Applicant == other.Applicant &&
                    StreetNumber == other.StreetNumber &&
                    Street == other.Street &&
                    ZipCode == other.ZipCode &&
                    TaxClass == other.TaxClass &&
                    BldgClass == other.BldgClass &&
                    FileNo == other.FileNo &&
                    LastUpdate == other.LastUpdate &&
                    Id == other.Id);
        }

        /// <summary>
        /// Requires the exact same runtime type, so an instance of a derived class never equals a
        /// base ClipadProject even with identical properties.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            if (obj.GetType() != GetType())
                return false;

            return Equals((ClipadProject) obj);
        }

        /// <summary>
        /// Combines the same sixteen properties Equals compares, leaving out Archived as well, so
        /// equal projects always hash alike; because every property has a public setter, changing
        /// one after the object is stored in a hash-based collection changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the repeated multiply by 397 wrap around on overflow instead of
            // throwing, even in a build with overflow checking turned on.
            unchecked
            {
                var hashCode = EquatableUtils.GetObjectHashCode(ProjectId);

                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(ClientId);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(Boro);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(Block);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(Lot);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(HighLot);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(Active);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(Applicant);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(StreetNumber);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(Street);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(ZipCode);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(TaxClass);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(BldgClass);
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(FileNo);
                // LastUpdate is a Nullable, whose GetHashCode returns 0 when no value is set, so
                // it is hashed directly rather than through EquatableUtils.
                hashCode = (hashCode*397) ^ LastUpdate.GetHashCode();
                hashCode = (hashCode*397) ^ EquatableUtils.GetObjectHashCode(Id);

                return hashCode;
            }
        }

        /// <summary>
        /// ReferenceEquals is used for the identity and null checks so that this operator does not
        /// call itself; two nulls are equal, exactly one null is not, and otherwise the typed
        /// Equals decides.
        /// </summary>
        public static bool operator ==(ClipadProject obj1, ClipadProject obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Each inequality operator is the negation of its matching equality operator, so the two
        /// always agree.
        /// </summary>
        public static bool operator !=(ClipadProject obj1, ClipadProject obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// This overload and the one that takes a ClipadProject second cover mixed comparisons with
        /// a plain object, handing the final decision to Equals(object), which also checks the
        /// runtime type.
        /// </summary>
        public static bool operator ==(ClipadProject obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ClipadProject obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ClipadProject obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || ReferenceEquals(obj2, null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, ClipadProject obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }

    /// <summary>
    /// Holds just the Id and LastUpdate of a project, like ClipadContactShort, and also carries no
    /// Serializable attribute.
    /// </summary>
    public class ClipadProjectShort
    {
        #region Fields

        private string _id;
        private DateTime? _lastUpdate;

        #endregion 

        #region Properties

        public string Id{ get{ return _id; } set{ _id = value; } }

        public DateTime? LastUpdate{ get{ return _lastUpdate; } set{ _lastUpdate = value; } }

        #endregion
    }

    #endregion
}
