using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebTest
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.gvUser.DataSource = WebTest.User.GetAll();
            this.gvUser.DataBind();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string userName = Request.Form["UserName"];
            string password = Request.Form["Password"];
            string email = Request.Form["Email"];
            User user = new User
            {
                UserName = userName,
                Password = BCrypt.Net.BCrypt.HashPassword(password),
                Question = Request.Form["Question"],
                Answer = Request.Form["Answer"],
                Email = email,
            };
            user.Add();

            this.gvUser.DataSource = WebTest.User.GetAll();
            this.gvUser.DataBind();
        }
    }
}
