/*
 * Holds an article's comments as a tree, stored in a SortedDictionary that maps each level number
 * to a dictionary of that level's comments keyed by identifier. The constructor links every
 * comment into the ChildComments list of its parent one level up. It works from the deepest level
 * upward and keeps each child list sorted newest first through CompareTo. AddComment inserts into
 * the level map and relinks the tree when the new comment is a reply. DeleteComment only sets a
 * flag, GetCommentInfo looks a comment up by level and identifier, and Comments returns the top
 * level, from which replies are reached through ChildComments.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.Analysis
{
    /// <summary>
    /// One node of the comment tree; CompareTo orders newer comments before older ones.
    /// </summary>
    public class AnalysisCommentInfo : IComparable<AnalysisCommentInfo>
    {
        /// <summary>
        /// Avatar URL of the Analysis comment author
        /// </summary>
        private string _AvatorURL;
        /// <summary>
        /// Actual analysis comment 
        /// </summary>
        private string _Text;
        /// <summary>
        /// Created Date of an Analysis comment
        /// </summary>
        private DateTime _CreatedTime;
        /// <summary>
        /// Deleted State of an Analysis Comment
        /// </summary>
        private bool _IsDeleted;
        /// <summary>
        /// Unique identifier for an Analysis comment
        /// </summary>
        private string _Identifier;
        /// <summary>
        /// Depth in the tree, with 1 for top-level comments; linking expects a reply to sit at its
        /// parent's Level plus one.
        /// </summary>
        private int _level;
        private string _AuthorName;
        private string _AuthorNickName;
        /// <summary>
        /// Parent comment identifier
        /// </summary>
        private string _ParentIdentifier;
        /// <summary>
        /// Backs UpVoted and is kept separately from the vote count in _UpVotes.
        /// </summary>
        private bool _UpVote;
        private int _UpVotes;
        private UserType _UserType;

        /// <summary>
        /// List of child comments.
        /// </summary>
        public List<AnalysisCommentInfo> ChildComments;

        public string AvatarURL
        {
            get { return _AvatorURL; }
            set { _AvatorURL = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public DateTime CreatedAt
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }

        public bool IsDeleted
        {
            get { return _IsDeleted; }
            set { _IsDeleted = value; }
        }

        public string Identifier
        {
            get { return _Identifier; }
            set { _Identifier = value; }
        }

        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public string AuthorName
        {
            get { return _AuthorName; }
            set { _AuthorName = value; }
        }

        public string AuthorNickName
        {
            get { return _AuthorNickName; }
            set { _AuthorNickName = value; }
        }

        public string ParentIdentifier
        {
            get { return _ParentIdentifier; }
            set { _ParentIdentifier = value; }
        }

        public bool UpVoted
        {
            get { return _UpVote; }
            set { _UpVote = value; }
        }

        public int UpVotes
        {
            get { return _UpVotes; }
            set { _UpVotes = value; }
        }

        /// <summary>
        /// Define the author type like analyst, admin, Visitor etc.
        /// </summary>
        public UserType UserType
        {
            get { return _UserType; }
            set { _UserType = value; }
        }

        public AnalysisCommentInfo()
        {
            // Created up front so the linking pass can Add children without a null check.
            ChildComments = new List<AnalysisCommentInfo>();
        }

        /// <summary>
        /// Reversed date order: an earlier CreatedAt returns 1, so List.Sort puts it later.
        /// Example: A at 10:00 and B at 11:00 gives A.CompareTo(B) = 1, and B sorts first. The
        /// argument must not be null, because comment.CreatedAt is read.
        /// </summary>
        public int CompareTo(AnalysisCommentInfo comment)
        {
            if (CreatedAt.Equals(comment.CreatedAt))
            {
                return 0;
            }
            if (CreatedAt < comment.CreatedAt)
            {
                return 1;
            }
            return -1;
        }
    }

    // Whole comment details associated with a article
    public class AnalysisCommentsDetails
    {

        /// <summary>
        /// Level number mapped to the comments at that level, keyed by Identifier; the caller's
        /// dictionary is kept, not copied.
        /// </summary>
        SortedDictionary<int, Dictionary<string, AnalysisCommentInfo>> _CommentsGroupByLevel;

        public AnalysisCommentsDetails(SortedDictionary<int, Dictionary<string, AnalysisCommentInfo>> commentsGroupByLevel)
        {
            _CommentsGroupByLevel = commentsGroupByLevel;
            MappedChildCommentsIntoParent();
        }

        /// <summary>
        /// Level keys must run from 1 to Count without gaps, or the indexer throws
        /// KeyNotFoundException. A comment whose ParentIdentifier is not found one level up stays
        /// unattached.
        /// </summary>
        private void MappedChildCommentsIntoParent()
        {
            var count = _CommentsGroupByLevel.Count;
            // Example: levels 1, 2 and 3 give Count = 3, so level 3 is linked into level 2 and
            // then level 2 into level 1.
            for (var level = count; level > 1; level--)
            {
                var childCommentsInfoFromCurrentLevel = _CommentsGroupByLevel[level];
                var parentCommentsInfo = _CommentsGroupByLevel[level - 1];
                foreach (var comment in childCommentsInfoFromCurrentLevel.Values)
                {
                    if (parentCommentsInfo.ContainsKey(comment.ParentIdentifier))
                    {
                        // Contains uses reference equality here, so running the pass again after
                        // AddComment does not add the same object twice.
                        if (!parentCommentsInfo[comment.ParentIdentifier].ChildComments.Contains(comment))
                            parentCommentsInfo[comment.ParentIdentifier].ChildComments.Add(comment);
                        // The parent's list is re-sorted after each child is handled, so it stays
                        // newest first whether or not anything was added.
                        parentCommentsInfo[comment.ParentIdentifier].ChildComments.Sort((firstItem, secondItem) => firstItem.CompareTo(secondItem));
                    }
                }
            }
        }

        /// <summary>
        /// Get all comments available on the current page
        /// </summary>
        public List<AnalysisCommentInfo> Comments
        {
            get
            {
                // A new list is returned, so changes to it do not touch the stored level-1
                // dictionary. An empty map gives an empty list.
                if (_CommentsGroupByLevel.Count > 0)
                    return new List<AnalysisCommentInfo>(_CommentsGroupByLevel[1].Values);
                return new List<AnalysisCommentInfo>();
            }
        }

        /// <summary>
        /// Add a new comment to the list
        /// </summary>
        /// <param name="commentInfo"></param>
        public void AddComment(AnalysisCommentInfo commentInfo)
        {
            // The first comment seen at a level creates that level's dictionary.
            if (!_CommentsGroupByLevel.ContainsKey(commentInfo.Level))
            {
                var commentDictionary = new Dictionary<string, AnalysisCommentInfo>();
                commentDictionary.Add(commentInfo.Identifier, commentInfo);
                _CommentsGroupByLevel.Add(commentInfo.Level, commentDictionary);
            }
            else
            {
                var commentDictionary = _CommentsGroupByLevel[commentInfo.Level];
                // An identifier already present at its level is ignored; the stored comment is not
                // replaced.
                if (!commentDictionary.ContainsKey(commentInfo.Identifier))
                {
                    // A new top-level comment goes into a fresh dictionary ahead of the existing
                    // entries, which are copied in after it.
                    if (commentInfo.Level == 1)
                    {
                        var commentDictionaryWithLatestComment = new Dictionary<string, AnalysisCommentInfo>();
                        commentDictionaryWithLatestComment.Add(commentInfo.Identifier, commentInfo);

                        foreach (var item in commentDictionary)
                        {
                            commentDictionaryWithLatestComment.Add(item.Key, item.Value);
                        }
                        commentDictionary = commentDictionaryWithLatestComment;
                    }
                    else
                    {
                        commentDictionary.Add(commentInfo.Identifier, commentInfo);
                    }
                }
                // Writing back is needed because the level-1 branch replaced the dictionary
                // object.
                _CommentsGroupByLevel[commentInfo.Level] = commentDictionary;
            }

            // Top-level comments have no parent, so only replies trigger relinking. The pass walks
            // every level.
            if (commentInfo.Level != 1)
                MappedChildCommentsIntoParent();
        }

        /// <summary>
        /// Set the state of particular comment as a deleted
        /// </summary>
        /// <param name="commentInfo"></param>
        public void DeleteComment(AnalysisCommentInfo commentInfo)
        {
            // Only the stored instance found by the argument's Level and Identifier is flagged. It
            // stays in its level dictionary and its parent's ChildComments.
            if (_CommentsGroupByLevel.ContainsKey(commentInfo.Level) && _CommentsGroupByLevel[commentInfo.Level].ContainsKey(commentInfo.Identifier))
                _CommentsGroupByLevel[commentInfo.Level][commentInfo.Identifier].IsDeleted = true;
        }

        /// <summary>
        /// Get comment based on the identifier and its level from a current available comments.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="level"></param>
        public AnalysisCommentInfo GetCommentInfo(string identifier, int level)
        {
            // Returns null when either the level or the identifier is absent.
            if (_CommentsGroupByLevel.ContainsKey(level) && _CommentsGroupByLevel[level].ContainsKey(identifier))
                return _CommentsGroupByLevel[level][identifier];
            return null;
        }
    }
}
