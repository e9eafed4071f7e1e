/*
 * Holds one row returned by the person-info stored procedure as an Entity Framework complex
 * object. The two group auto-properties carry no mapping or data-member attributes, so they stay
 * plain CLR values outside change reporting and outside data-contract serialization. Each other
 * property is a nullable string whose setter runs the same sequence: a partial changing hook, a
 * changing report, storing through SetValidValue, a changed report, then a partial changed hook.
 * The partial hooks let another part of this partial class react to values without editing these
 * setters.
 */
using System;
using System.Runtime.Serialization;
using System.Data.Objects.DataClasses;

namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName = "BRIRARIAModel", Name = "SP_GetPersonInfo_Result")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public partial class SP_GetPersonInfo_Result : ComplexObject
    {
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public int PeopleGroupId { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public string PeopleGroupName { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string PerNo
        {
            get
            {
                return _PerNo;
            }

            set
            {
                // The hook receives the incoming value before anything is reported or stored; when
                // no other part of the class implements it, the call does nothing.
                OnPerNoChanging(value);
                // Reporting before the store lets change tracking see the old value; the string
                // must match the property name exactly.
                ReportPropertyChanging("PerNo");
                // Passing true accepts null, matching IsNullable = true on the attribute, so a
                // NULL column from the procedure is stored as null instead of failing.
                _PerNo = StructuralObject.SetValidValue(value, true);
                // Reported only after the field holds the new value, so anything listening reads
                // the updated state.
                ReportPropertyChanged("PerNo");
                OnPerNoChanged();
            }
        }
        /// <summary>
        /// Writing this backing field directly skips both reports and both hooks.
        /// </summary>
        private string _PerNo;
        partial void OnPerNoChanging(string value);
        partial void OnPerNoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string FullName
        {
            get
            {
                return _FullName;
            }

            set
            {
                // Because the hook runs first, an exception thrown from it stops the assignment
                // before any report is made or the field changes.
                OnFullNameChanging(value);
                ReportPropertyChanging("FullName");
                _FullName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FullName");
                OnFullNameChanged();
            }
        }
        private string _FullName;
        partial void OnFullNameChanging(string value);
        partial void OnFullNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string KartNo
        {
            get
            {
                return _KartNo;
            }

            set
            {
                OnKartNoChanging(value);
                ReportPropertyChanging("KartNo");
                // Like every setter here, assigning the same value again still goes through both
                // reports, since there is no equality check.
                _KartNo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("KartNo");
                OnKartNoChanged();
            }
        }
        private string _KartNo;
        partial void OnKartNoChanging(string value);
        partial void OnKartNoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Section
        {
            get
            {
                return _Section;
            }

            set
            {
                OnSectionChanging(value);
                ReportPropertyChanging("Section");
                // The string passes through unchanged apart from the null check, so no trimming or
                // length limit applies here.
                _Section = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Section");
                OnSectionChanged();
            }
        }
        private string _Section;
        partial void OnSectionChanging(string value);
        partial void OnSectionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string WorkGroup
        {
            get
            {
                return _WorkGroup;
            }

            set
            {
                OnWorkGroupChanging(value);
                ReportPropertyChanging("WorkGroup");
                _WorkGroup = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("WorkGroup");
                OnWorkGroupChanged();
            }
        }
        private string _WorkGroup;
        partial void OnWorkGroupChanging(string value);
        partial void OnWorkGroupChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Gender
        {
            get
            {
                return _Gender;
            }

            set
            {
                OnGenderChanging(value);
                ReportPropertyChanging("Gender");
                _Gender = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Gender");
                OnGenderChanged();
            }
        }
        private string _Gender;
        partial void OnGenderChanging(string value);
        partial void OnGenderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string SectionId
        {
            get
            {
                return _SectionId;
            }

            set
            {
                OnSectionIdChanging(value);
                ReportPropertyChanging("SectionId");
                // SectionId is kept as a nullable string, not a number, so no numeric conversion
                // or range check happens on assignment.
                _SectionId = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SectionId");
                OnSectionIdChanged();
            }
        }
        private string _SectionId;
        partial void OnSectionIdChanging(string value);
        partial void OnSectionIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string WorkGroupId
        {
            get
            {
                return _WorkGroupId;
            }

            set
            {
                OnWorkGroupIdChanging(value);
                ReportPropertyChanging("WorkGroupId");
                // WorkGroupId likewise stays a string, unlike the integer PeopleGroupId, which has
                // no change reporting at all.
                _WorkGroupId = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("WorkGroupId");
                OnWorkGroupIdChanged();
            }
        }
        private string _WorkGroupId;
        partial void OnWorkGroupIdChanging(string value);
        /// <summary>
        /// A property added to this class stays tracked only if its setter follows the same
        /// changing, store, changed order with its own matching name string.
        /// </summary>
        partial void OnWorkGroupIdChanged();
    }
}
