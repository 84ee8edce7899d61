/*
 * Defines an attribute allowed on any code element that records a release level and a revision
 * level, both set by the constructor and exposed read-only.
 */
using System;

namespace RALDAREN
{
    #region Revision Attribute Definition
    [AttributeUsageAttribute(AttributeTargets.All)]
    public class RevisionAttribute : Attribute
    {
        #region Attribute Variables
        private ReleaseLevel _release_level;
        private RevisionLevel _revision_level;
        #endregion

        #region Constructors
        /// <summary>
        /// Both values must be given here, since neither property has a setter to change them
        /// later.
        /// </summary>
        public RevisionAttribute(ReleaseLevel release_level, RevisionLevel revision_level)
        {
            // set variables to given values
            _release_level = release_level;
            _revision_level = revision_level;
        }
        #endregion

        #region Get Methods
        public ReleaseLevel ReleaseLevel
        {
            get { return _release_level; }
        }

        public RevisionLevel RevisionLevel
        {
            get { return _revision_level; }
        }
        #endregion
    }
    #endregion
}
