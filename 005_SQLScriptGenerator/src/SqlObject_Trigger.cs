/*
 * Plain data holders for a trigger read from the database: the trigger itself, its events, the
 * table or view that owns it, its text, its flags and its extended properties. The generators fill
 * these through the setters. They read them back when they emit create, drop and extended property
 * scripts for the owning table or view.
 */
using System;
using System.Collections.Generic;

namespace SQLScriptGenerator
{
    /// <summary>
    /// One event of a trigger, held as an event type string plus First and Last flags, both false
    /// until set.
    /// </summary>
    public class DB_TriggerEvent
    {
        private bool m_bLast = false;
        private bool m_bFirst = false;
        private String m_triggerEventType;

        public string TriggerEventType
        {
            get { return m_triggerEventType; }
            set { m_triggerEventType = value; }
        }
        public bool First
        {
            get { return m_bFirst; }
            set { m_bFirst = value; }
        }
        public bool Last
        {
            get { return m_bLast; }
            set { m_bLast = value; }
        }
    }

    /// <summary>
    /// A table or view definition holds these in its Triggers collection, and both generators emit
    /// them after the create script of the owner.
    /// </summary>
    public class SqlObject_Trigger : ISqlObject
    {
        #region Class Member Variable
        private string m_strTypeID;
        private bool m_IsEncrypted;
        private int m_nObjectID;
        private string m_text;
        private bool m_bIsInsteadOfTrigger;
        private bool m_bIsNotForReplication;
        /// <summary>
        /// Starts empty so events can be added without a null check.
        /// </summary>
        private List<DB_TriggerEvent> m_triggerEvents = new List<DB_TriggerEvent>();
        private SqlObjectName m_name;
        /// <summary>
        /// The table or view the trigger belongs to; a view fits because SqlObject_View derives
        /// from SqlObject_VectorCollection.
        /// </summary>
        private SqlObject_VectorCollection m_table;
        /// <summary>
        /// Starts empty, so the foreach loops in the generators work for a trigger that has no
        /// properties.
        /// </summary>
        private ExtendedPropertyCollection m_extendedProperties = new ExtendedPropertyCollection();
        private Boolean m_bIsDisabled;
        #endregion Class Member Variable
        #region Class Constructor
        /// <summary>
        /// Internal, so only code inside this assembly creates trigger objects.
        /// </summary>
        internal SqlObject_Trigger()
        {

        }
        #endregion Class Constructor
        #region Public Function
        /// <summary>
        /// May be null; the table and view drop scripts skip a trigger whose name is null.
        /// </summary>
        public SqlObjectName Name
        {
            get { return m_name; }
            set
            {
                m_name = value;
            }
        }

        public SqlObject_VectorCollection Table
        {
            get { return m_table; }
            set
            {
                m_table = value;
            }
        }

        public bool IsDisabled
        {
            get { return m_bIsDisabled; }
            set
            {
                m_bIsDisabled = value;
            }
        }
        public bool IsNotForReplication
        {
            get { return m_bIsNotForReplication; }
            set
            {
                m_bIsNotForReplication = value;
            }
        }
        public bool IsInsteadOfTrigger
        {
            get { return m_bIsInsteadOfTrigger; }
            set
            {
                m_bIsInsteadOfTrigger = value;
            }
        }

        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }

        public ExtendedPropertyCollection ExtendedProperties
        {
            get
            {
                return m_extendedProperties;
            }
            set
            {
                m_extendedProperties = value;
            }
        }
        public int Object_ID
        {
            get { return m_nObjectID; }
            set { m_nObjectID = value; }
        }

        public List<DB_TriggerEvent> TriggerEvents
        {
            get { return m_triggerEvents; }
            set { m_triggerEvents = value; }
        }
        public bool IsEncrypted
        {
            get { return m_IsEncrypted; }
            set { m_IsEncrypted = value; }
        }

        public string TypeID
        {
            get { return m_strTypeID; }
            set { m_strTypeID = value; }
        }
        #endregion Public Function
    }
}
