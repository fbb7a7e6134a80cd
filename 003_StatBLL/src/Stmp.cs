/*
 * Manages the stored SMTP settings and runs password recovery. Insert, Update, Delete and Get pass
 * straight to the data layer. ResetPassWord checks that the user exists and that the email
 * matches, then stores a random eight-digit password. Only if that store succeeds does it call
 * SendEmail, which takes the first enabled SMTP setting, fills in the template and sends the mail.
 * Every outcome is reported through Common.Alert rather than a return value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Plugin;

namespace Stat.BLL
{
    /// <summary>
    /// 系统SMTP设置
    /// </summary>
    public class Stmp
    {
        private static readonly IStmp dal = AbstractFactory.GetInstance().CreateStmp();

        public static bool Insert(Stat.Model.Stmp model)
        {
            return dal.Insert(model);
        }

        public static bool Update(Stat.Model.Stmp model)
        {
            return dal.Update(model);
        }

        public static bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public static IList<Stat.Model.Stmp> Get(int id)
        {
            return dal.Get(id);
        }
        public static IList<Stat.Model.Stmp> Get()
        {
            return dal.Get();
        }
        /// <summary>
        /// send the email to the user, condition is : this mail setting can using.
        /// </summary>
        /// <param name="model">Stat.Model.Users</param>
        private static void SendEmail(Stat.Model.Users model)
        {
            // Starts empty so that, when no setting has State 1, MailName stays null and the check
            // below reports that mail is unavailable.
            Stat.Model.Stmp stmp = new Stat.Model.Stmp();
            IList<Stat.Model.Stmp> list = dal.Get();
            // Only the first setting with State 1 is used; any later enabled rows are ignored.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].State == 1)
                {
                    stmp.MailSmtp = list[i].MailSmtp;
                    stmp.MailName = list[i].MailName;
                    stmp.MailPass = list[i].MailPass;
                    stmp.MailContent = list[i].MailContent;
                    break;
                }
            }
            if (stmp.MailName == null || stmp.MailName.IndexOf("@") < 0 || stmp.MailContent == null)
            {
                Common.Alert("发送失败！邮件设置不可用。");
                return;
            }
            // The SMTP login is the part of MailName before its first '@'. For a MailName of the
            // form x@y, the client logs in as x.
            stmp.UserName = stmp.MailName.Substring(0, stmp.MailName.IndexOf("@"));
            stmp.Title = model.UserName + " 您成功找回密码。";
            // The placeholders for user name, new password and current time are replaced one after
            // another. A template that lacks one of them is sent without that value.
            stmp.MailContent = stmp.MailContent.Replace("{用户名}", model.UserName);
            stmp.MailContent = stmp.MailContent.Replace("{新密码}", model.UserPwd);
            stmp.MailContent = stmp.MailContent.Replace("{当前时间}", DateTime.Now.ToString());

            SmtpClient sc = new SmtpClient();
            sc.Host = stmp.MailSmtp;
            sc.UseDefaultCredentials = false;
            sc.Credentials = new NetworkCredential(stmp.UserName, stmp.MailPass);
            sc.DeliveryMethod = SmtpDeliveryMethod.Network;

            MailMessage mm = new MailMessage(stmp.MailName, model.UserEmail);
            mm.Subject = stmp.Title;
            mm.Body = stmp.MailContent;
            mm.BodyEncoding = System.Text.Encoding.GetEncoding("GB2312"); //邮件编码
            mm.IsBodyHtml = true;

            try
            {
                sc.Send(mm);
                Common.Alert("发送成功！请稍后查收邮箱。", "?");
            }
            catch (System.Exception ex)
            {
                // The exception text goes through JavaScriptStringEncode, which escapes the quotes
                // and line breaks in it.
                Common.Alert("发送失败！" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message + ex.Source));
            }
            finally
            {
                mm.Dispose();
                sc.Dispose();
            }
        }
        private static int NextSecureNumber(int min, int max)
        {
            byte[] buffer = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(buffer);
            }
            // For (10000000, 99999999), range is 89999999, so the result is 10000000 plus a value
            // from 0 to 89999998. That is always an eight-digit number, and max itself is never
            // returned.
            uint range = (uint)(max - min);
            return (int)(min + BitConverter.ToUInt32(buffer, 0) % range);
        }
        public static void ResetPassWord(Stat.Model.Users model)
        {
            Stat.Model.Users newModel = Users.Get(model.UserName);
            if (newModel != null && newModel.UserId > 0)
            {
                // Both addresses are lowered first, so the comparison ignores case.
                if (newModel.UserEmail.ToLower() == model.UserEmail.ToLower())
                {
                    // The generated password is written into the caller's model, which EditPWD
                    // then receives.
                    string newPwd= model.UserPwd = NextSecureNumber(10000000, 99999999).ToString();
                    if (Users.EditPWD(model))
                    {
                        // Setting the value again makes the mail carry the generated digits,
                        // whatever EditPWD left in the field.
                        model.UserPwd = newPwd;
                        SendEmail(model);
                    }
                    else
                    {
                        Common.Alert("当前系统有误，请稍后再提交！");
                    }
                }
                else
                {
                    Common.Alert("你输入的Email不匹配！");
                }
            }
            else
            {
                Common.Alert("该用户不存在！"); 
            }
        }
    }
}
