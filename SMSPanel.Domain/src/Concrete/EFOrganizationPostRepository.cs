/*
 * Entity Framework repository for organization posts that filters `context.OrganizationPosts` by
 * creator, owner and parent post id, and uses `context.Database` for stored procedures and a
 * scalar function. Most queries return deferred queries typed as `IEnumerable`, so they run only
 * when the caller enumerates them; `GetSenderPosts` materializes its list at once.
 * `GetReceiverPosts` picks a candidate set by the sender owner's user type, then labels each
 * candidate by both the sender's and the candidate owner's types and emits HTML option tags.
 * `Delete` and `RemoveUserPost` load the entity with `Find` and pass it to the inherited `Delete`
 * or `Save`.
 */
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Web.Mvc;
using System.Data;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Concrete
{
    public class EFOrganizationPostRepository : EFRepository<OrganizationPost>, Abstract.IOrganizationPostRepository
    {
        public EFOrganizationPostRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Returns posts the user created that have a parent post, plus every post the user owns,
        /// with `OrganizationUnit` eagerly loaded; a root post the user created but does not own is
        /// excluded.
        /// </summary>
        public IEnumerable<OrganizationPost> List(int userId)
        {
            return context
                .OrganizationPosts
                .Include(x => x.OrganizationUnit)
                .Where(x => (x.Users_ID_Creator == userId && x.OrganizationPosts_ID != null) ||
                            x.Users_ID_Owner == userId);
        }
        public IEnumerable<OrganizationPost> GetOrganizationPostRoot(int userId)
        {
            // Takes the user's `Users_ID` as the parent user and falls back to 1 when it is null;
            // if no user has this id, `SingleOrDefault` yields null and reading `Users_ID` throws.
            var parentUserId = context
                .Users
                .SingleOrDefault(x => x.ID == userId)
                .Users_ID ?? 1;

            // A root here is a post with no parent that was created by the parent user and is
            // owned by this user.
            return context
                .OrganizationPosts
                .Include(x => x.OrganizationUnit)
                .Where(x => x.Users_ID_Creator == parentUserId && x.Users_ID_Owner == userId && x.OrganizationPosts_ID == null);
        }
        public IEnumerable<OrganizationPost> GetByParentID(int id)
        {
            // Returns only the direct children of the given post, not deeper descendants, and does
            // not load related entities.
            return context.OrganizationPosts.Where(x => x.OrganizationPosts_ID == id);
        }
        public bool ExistUserPost(int userId, int postId)
        {
            // Matches on the parent key `OrganizationPosts_ID`, so this is true when the user owns
            // some child of `postId`, not `postId` itself.
            var post = context.OrganizationPosts.Any(x => x.OrganizationPosts_ID == postId && x.Users_ID_Owner == userId);
            return post;
        }
        public IEnumerable<OrganizationPost> GetUserPosts(int userId)
        {
            var posts = context.OrganizationPosts.Include(x => x.Owner).Where(x => x.Users_ID_Owner == userId);
            return posts;
        }
        public IEnumerable<SelectListItem> GetSenderPosts(int userId)
        {
            // Joins posts to users on the owner key. Both sides are cast to `int?` so that the
            // nullable owner column and the user id have the same key type; posts without an owner
            // never match.
            var post = context.OrganizationPosts.Join(
                context.Users,
                p => (int?)p.Users_ID_Owner,
                u => (int?)u.ID,
                (p, u) => new { p, u })
                .Where(h => h.u.ID == userId)
                .Select(h => new
                {
                    PostFullName = h.p.Name + " : " + h.u.FirstName + " " + h.u.LastName,
                    PostId = h.p.ID
                })
                .Select(p => new SelectListItem
                {
                    Text = p.PostFullName,
                    Value = SqlFunctions.StringConvert((double?)p.PostId).Trim()
                })
                .ToList();
            return post;
        }
        public bool Delete(int id)
        {
            // `Find` returns null when no post has this id, and that null is passed on to the
            // inherited `Delete`. The result is true only when the inherited call reports a
            // positive count.
            var item = context.OrganizationPosts.Find(id);
            return Delete(item) > 0;
        }
        public void RemoveUserPost(int id)
        {
            var item = context.OrganizationPosts.Find(id);
            // Clearing the owner detaches the user while keeping the post row, so it can later
            // appear in `GetUnassignedPosts`. An unknown id leaves `item` null and this assignment
            // throws.
            item.Users_ID_Owner = null;
            Save(item, EntityState.Modified);
        }
        public bool IsDeletable(int id, out string message)
        {
            var postIdParam = new SqlParameter
            {
                ParameterName = "postId",
                Value = id
            };

            // An output string parameter needs an explicit `Size`; 100 caps the message the
            // procedure can return.
            var messageParam = new SqlParameter
            {
                ParameterName = "message",
                Value = String.Empty,
                Size = 100,
                Direction = ParameterDirection.Output
            };

            var result = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };
            // Runs the procedure without wrapping it in a transaction. Both output values are read
            // only after the call returns, when the provider has filled them in.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspOrganizationPosts_IsDeletable @postId, @message out, @result out",
                postIdParam, messageParam, result);

            message = (string)messageParam.Value;
            return (bool)result.Value;
        }
        public IEnumerable<OrganizationPost> GetUnassignedPosts(int userId)
        {
            // Unassigned posts are those the user created that have no owner and are not leaves.
            return context.OrganizationPosts.Where(x => x.Users_ID_Creator == userId &&
                                                        x.Users_ID_Owner == null &&
                                                        x.IsLeaf == false);
        }
        public MvcHtmlString GetReceiverPosts(int id)
        {
            string postString = "";
            string optionsString = "";

            // `Creator` and `Owner` are loaded together with the sender post because the switches
            // below read `Owner.UserType` and, in the direct-assign branch,
            // `Creator.Users_ID_Creator`. If the id is unknown, `senderPost` is null and the
            // switch throws.
            var senderPost = context.OrganizationPosts
                .Include(x => x.Creator)
                .Include(x => x.Owner)
                .SingleOrDefault(x => x.ID == id);

            IEnumerable<OrganizationPost> posts;
            switch (senderPost.Owner.UserType)
            {
                // A SysAdmin sender sees every other post from the same creator; the label switch
                // below then narrows which of them become options.
                case UserType.SysAdmin:
                    posts = context.OrganizationPosts
                        .Include(x => x.Owner)
                        .Where(x => x.Users_ID_Creator == senderPost.Users_ID_Creator && x.ID != id);
                    break;
                case UserType.Employee:
                    // Both Employee branches offer employee-owned posts from the sender's creator
                    // and the root post owned by that creator. With `AllowDirectAssign` set, they
                    // also offer the root post owned by the creator's own creator.
                    if (senderPost.AllowDirectAssign)
                    {
                        posts = context.OrganizationPosts
                            .Include(x => x.Owner)
                            .Where(x => (
                                        (x.Users_ID_Creator == senderPost.Users_ID_Creator && x.Owner.UserType == UserType.Employee) ||
                                        (x.Users_ID_Owner == senderPost.Users_ID_Creator && x.OrganizationPosts_ID == null) ||
                                        (x.Users_ID_Owner == senderPost.Creator.Users_ID_Creator && x.OrganizationPosts_ID == null)
                                        ) && x.ID != id);
                    }
                    else
                    {
                        posts = context.OrganizationPosts
                            .Include(x => x.Owner)
                            .Where(x => (
                                        (x.Users_ID_Creator == senderPost.Users_ID_Creator && x.Owner.UserType == UserType.Employee) ||
                                        (x.Users_ID_Owner == senderPost.Users_ID_Creator && x.OrganizationPosts_ID == null)
                                        ) && x.ID != id);
                    }
                    break;
                case UserType.Reseller:
                    // Reseller senders are keyed on the sender post's owner rather than its
                    // creator: that owner's employee posts and root post, plus the root post owned
                    // by the sender post's creator.
                    posts = context.OrganizationPosts
                        .Include(x => x.Owner)
                        .Where(x => (
                                    (x.Users_ID_Creator == senderPost.Users_ID_Owner && x.Owner.UserType == UserType.Employee) ||
                                    (x.Users_ID_Owner == senderPost.Users_ID_Owner && x.OrganizationPosts_ID == null) ||
                                    (x.Users_ID_Owner == senderPost.Users_ID_Creator && x.OrganizationPosts_ID == null)
                                    ) && x.ID != id);
                    break;
                case UserType.User:
                case UserType.Marketer:
                    // User and Marketer senders see only the root post owned by their post's
                    // creator. Unlike the other cases, this filter does not exclude the sender's
                    // own post id.
                    posts = context.OrganizationPosts
                        .Include(x => x.Owner)
                        .Where(x => x.Users_ID_Owner == senderPost.Users_ID_Creator && x.OrganizationPosts_ID == null);
                    break;
                default:
                    // Any other sender type yields no candidates, so the returned markup is empty.
                    posts = Enumerable.Empty<OrganizationPost>();
                    break;
            }

            // The deferred query runs here. Candidates with no owner are skipped because every
            // label reads `Owner` fields.
            foreach (var post in posts)
            {
                if (post.Owner != null)
                {
                    switch (senderPost.Owner.UserType)
                    {
                        case UserType.Reseller:
                            switch (post.Owner.UserType)
                            {
                                case UserType.SysAdmin:
                                    postString = (post.Owner.Company ?? post.Owner.FullName);
                                    break;
                                case UserType.Reseller:
                                    // The reseller root that owns the sender post's creator is
                                    // shown by its bare company or full name, while other reseller
                                    // posts get a fixed prefix before the name.
                                    if (post.Users_ID_Owner == senderPost.Users_ID_Creator && post.OrganizationPosts_ID == null)
                                    {
                                        postString = post.Owner.Company ?? post.Owner.FullName;
                                    }
                                    else
                                    {
                                        postString = "نمایندگی : " + (post.Owner.Company ?? post.Owner.FullName);
                                    }
                                    break;
                                case UserType.User:
                                    postString = "کاربر : " + (post.Owner.Company ?? post.Owner.FullName); ;
                                    break;
                                default:
                                    postString = (post.Name + " : " + post.Owner.FirstName + " " + post.Owner.LastName);
                                    break;
                            }
                            // Each label is HTML-encoded before being placed in the option, while
                            // the value is the post's numeric ID.
                            optionsString += string.Format("<option value='{0}'>{1}</option>", post.ID, HttpUtility.HtmlEncode(postString));
                            break;
                        case UserType.User:
                        case UserType.Marketer:
                            // User and marketer senders label options with Company only, with no name fallback.
                            postString = post.Owner.Company;
                            optionsString += string.Format("<option value='{0}'>{1}</option>", post.ID, HttpUtility.HtmlEncode(postString));
                            break;
                        case UserType.Employee:
                            switch (post.Owner.UserType)
                            {
                                case UserType.SysAdmin:
                                    postString = (post.Owner.Company ?? post.Owner.FullName);
                                    break;
                                case UserType.Reseller:
                                    // For an Employee sender, the root post of the creator
                                    // reseller is labelled with post name and owner full name;
                                    // other reseller posts get the prefixed company label.
                                    if (post.Users_ID_Owner == senderPost.Users_ID_Creator && post.OrganizationPosts_ID == null)
                                    {
                                        postString = post.Name + " : " + post.Owner.FullName;
                                    }
                                    else
                                    {
                                        postString = "نمایندگی : " + (post.Owner.Company ?? post.Owner.FullName);
                                    }
                                    break;
                                case UserType.User:
                                    postString = "کاربر : " + (post.Owner.Company ?? post.Owner.FullName); ;
                                    break;
                                default:
                                    postString = (post.Name + " : " + post.Owner.FullName);
                                    break;
                            }
                            optionsString += string.Format("<option value='{0}'>{1}</option>", post.ID, HttpUtility.HtmlEncode(postString));
                            break;
                        case UserType.SysAdmin:
                            // Resetting to null marks the candidate as excluded. Only User posts
                            // from the same creator and Reseller root posts from the same creator
                            // set a label; other owner types use the name label.
                            postString = null;
                            switch (post.Owner.UserType)
                            {
                                case UserType.User:
                                    if (post.Users_ID_Creator == senderPost.Users_ID_Creator)
                                    {
                                        postString = "کاربر : " + (post.Owner.Company ?? post.Owner.FullName); ;
                                    }
                                    break;
                                case UserType.Reseller:
                                    if (post.Users_ID_Creator == senderPost.Users_ID_Creator && post.OrganizationPosts_ID == null)
                                    {
                                        postString = "نمایندگی : " + (post.Owner.Company ?? post.Owner.FullName);
                                    }
                                    break;
                                default:
                                    postString = (post.Name + " : " + post.Owner.FirstName + " " + post.Owner.LastName);
                                    break;
                            }
                            // Candidates left with a null label produce no option.
                            if (postString != null)
                                optionsString += string.Format("<option value='{0}'>{1}</option>", post.ID, HttpUtility.HtmlEncode(postString));
                            break;
                    }
                }

            }

            // Wrapping the markup in `MvcHtmlString` stops Razor from encoding the option tags a
            // second time.
            return new MvcHtmlString(optionsString);
        }

        public string GetFullPostname(int postId, int userId)
        {
            // The `{0}` and `{1}` placeholders are sent as SQL parameters, not spliced into the
            // text. `SingleOrDefault` gives null when the function returns no row.
            return context
                .Database
                .SqlQuery<string>("select dbo.ufnGetFullPostName({0}, {1})", postId, userId)
                .SingleOrDefault();
        }

        public int GetDefaultPost(int userId)
        {
            // Picks the lowest post ID the user owns among root posts and, when the owner is
            // neither SysAdmin nor Reseller, child posts too. With no match the result is 0. For
            // example, a Reseller owning root 7 and child 3 gets 7, while an Employee owning both
            // gets 3.
            return context.OrganizationPosts.Where(x => x.Users_ID_Owner == userId &&
                                                        (x.OrganizationPosts_ID == null ||
                                                        (x.Owner.UserType != UserType.SysAdmin &&
                                                        x.Owner.UserType != UserType.Reseller))).OrderBy(x => x.ID)
                                                        .Select(x => x.ID)
                                                        .FirstOrDefault();
        }
        public bool UserHasMoreThanOnePost(int userId)
        {
            // Counts every post the user owns, roots and children alike.
            int count = context.OrganizationPosts.Count(x => x.Users_ID_Owner == userId);
            return count > 1;
        }
        public bool UserHasPost(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            var result = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            // The boolean comes only from the procedure's output parameter, read after the call
            // like in `IsDeletable`.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspOrganizationPosts_UserHasPost @userId, @result out", userIdParam, result);

            return (bool)result.Value;
        }
    }
}
