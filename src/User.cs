/*
 * Maps a user record to the ks_User table and wraps insert, update, delete and lookup, with each
 * write in its own Transaction submitted before disposal. A static list holds the result of the
 * first GetAll and is shared by all instances and requests in the process. Add and Delete keep
 * that list in step with the table, while Get always queries the table.
 */
using System.Collections.Generic;
using Known.DLite;
using Known.DLite.Mapping;

namespace WebTest
{
    [Table(Name = "ks_User")]
    public class User
    {
        /// <summary>
        /// Null until the first GetAll call fills it; later calls return this same list object, so
        /// callers see what Add and Delete change.
        /// </summary>
        private static List<User> allUsers;
        private int id;
        private string userName;
        private string password;
        private string question;
        private string answer;
        private string email;

        [Column(IsDbGenerated = true, IsPrimaryKey = true)]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        [Column(IsChangeable = true)]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        [Column(IsChangeable = true)]
        public string Question
        {
            get { return question; }
            set { question = value; }
        }

        [Column(IsChangeable = true)]
        public string Answer
        {
            get { return answer; }
            set { answer = value; }
        }

        [Column(IsChangeable = true)]
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public void Add()
        {
            using (Transaction ts = new Transaction())
            {
                ts.Insert(this);
                ts.SubmitChanges();
            }
            allUsers.Add(this);
        }

        public void Update()
        {
            using (Transaction ts = new Transaction())
            {
                ts.Update(this);
                ts.SubmitChanges();
            }
        }

        public void Delete()
        {
            using (Transaction ts = new Transaction())
            {
                ts.Delete(this);
                ts.SubmitChanges();
            }
            // Matching on ID rather than reference lets a User loaded through Get still remove its
            // cached copy.
            allUsers.RemoveAll(u => u.ID == id);
        }

        public static User Get(int id)
        {
            KQuery query = new KQuery();
            return query.Get<User>(new object[] { id });
        }

        public static List<User> GetAll()
        {
            if (allUsers == null)
            {
                KQuery query = new KQuery();
                allUsers = query.FindAll<User>();
            }
            return allUsers;
        }
    }
}
