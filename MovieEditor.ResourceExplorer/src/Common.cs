/*
 * Plain data holders for resource selection: two EventArgs types carry the chosen value (the
 * change variant also carries the previous one) plus an opaque tag. ResourceSelectParam pairs a
 * root path and ResourceType with an optional tag and an event field. KModelAniInfo bundles a
 * model path, two resource packs and two lists of filter strings. KFaceMotionInfo is a name,
 * suffix and ID record. No member validates input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ResourcePack;

namespace MovieEditor.ResourceExplorer
{
    /// <summary>
    /// Carries both the new and the previous selection so a handler can compare them; all three
    /// values are untyped and may be null.
    /// </summary>
    public class ResourceSelectChangeEventArgs : EventArgs
    {
        private object m_newValue;
        private object m_oldValue;
        private object m_Tag;

        public ResourceSelectChangeEventArgs(object _newValue, object _oldValue, object _Tag)
        {
            m_newValue = _newValue;
            m_oldValue = _oldValue;
            m_Tag = _Tag;
        }

        public object NewValue
        {
            get { return m_newValue; }
            set { m_newValue = value; }
        }

        public object OldValue
        {
            get { return m_oldValue; }
            set { m_oldValue = value; }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
    }

    /// <summary>
    /// Single-value counterpart of ResourceSelectChangeEventArgs, with no old value.
    /// </summary>
    public class ResourceSelectEventArgs : EventArgs
    {
        private object m_Value;
        private object m_Tag;

        public ResourceSelectEventArgs(object _Value, object _Tag)
        {
            m_Value = _Value;
            m_Tag = _Tag;
        }

        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
    }

    public class KModelAniInfo
    {
        private string m_ModelPath;
        private KResourcePack m_AniPack;
        private KResourcePack m_FaceAniPack;

        /// <summary>
        /// Both filter lists start empty rather than null, so the array properties return an empty
        /// array before any Add call.
        /// </summary>
        private List<string> m_AniFliter = new List<string>();
        private List<string> m_FaceAniFliter = new List<string>();

        public string ModelPath
        {
            get { return m_ModelPath; }
            set { m_ModelPath = value; }
        }

        public KResourcePack AniPack
        {
            get { return m_AniPack; }
            set { m_AniPack = value; }
        }

        public KResourcePack FaceAniPack
        {
            get { return m_FaceAniPack; }
            set { m_FaceAniPack = value; }
        }

        /// <summary>
        /// Builds a new array on each call, so changing the returned array leaves the stored
        /// filters unchanged; AddAniFliter is the only way to add one.
        /// </summary>
        public string[] AniFliter { get { return m_AniFliter.ToArray(); } }

        public string[] FaceAniFliter { get { return m_FaceAniFliter.ToArray(); } }

        /// <summary>
        /// Appends with no check for null or duplicates, and the array keeps the order of the
        /// calls.
        /// </summary>
        public void AddAniFliter(string strFliter) { m_AniFliter.Add(strFliter); }


        public void AddFaceAniFliter(string strFliter) { m_FaceAniFliter.Add(strFliter); }
    }

    public class ResourceSelectParam
    {
        private string m_RootPath;
        private ResourceType m_ResouceType;
        private object m_Tag;

        /// <summary>
        /// Neither constructor sets this public field, so it stays null until a caller assigns it.
        /// </summary>
        public ResouceSelectEvent Event;


        /// <summary>
        /// Leaves Tag null; the three-argument overload sets it.
        /// </summary>
        public ResourceSelectParam(string strRootPath, ResourceType _ResourceType)
        {
            m_RootPath = strRootPath;
            m_ResouceType = _ResourceType;
        }

        public ResourceSelectParam(string strRootPath, ResourceType _ResourceType, object _Tag)
        {
            m_RootPath = strRootPath;
            m_ResouceType = _ResourceType;
            m_Tag = _Tag;
        }

        /// <summary>
        /// Has no setter, so the root path and the ResourceType stay as the constructor set them.
        /// </summary>
        public string RootPath
        {
            get { return m_RootPath; }
        }

        public ResourceType ResourceType
        {
            get { return m_ResouceType; }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
    }

    /// <summary>
    /// ID is 0 and Name and Suffix are null until set.
    /// </summary>
    public class KFaceMotionInfo
    {
        private string m_strName;
        private string m_strSuffix;
        private int m_ID;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string Suffix
        {
            get { return m_strSuffix; }
            set { m_strSuffix = value; }
        }

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
    }
}
