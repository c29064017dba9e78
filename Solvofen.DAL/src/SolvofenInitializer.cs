/*
 * Fills a newly created database with starter rows: two content models, one administrator, one
 * site configuration and one top-level channel. Entity Framework calls Seed only after it drops
 * and recreates the schema because the model changed, so these rows come back each time that
 * happens. Each group is added and saved before the next is built, so models exist before the
 * channel that names a default model.
 */
using System;
using System.Collections.Generic;
using Solvofen.Model;
using Solvofen.Common;
using System.Data.Entity;


namespace Solvofen.DAL
{
    public class SolvofenInitializer : DropCreateDatabaseIfModelChanges<SolvofenContext>
    {
        /// <summary>
        /// Runs against the freshly created, empty context, so no existence checks are made before
        /// adding.
        /// </summary>
        protected override void Seed(SolvofenContext context)
        {
            var models = new List<Model.Model>
            {
                new Model.Model {
                   // Both models are marked IsBase and State 1, and Sortid gives their order (1
                   // then 2).
                   Name="文章",Sortid=1,IsBase=true,Remark="文章模型",Type="文章",IsArticle=true,State=1
                },
                new Model.Model {
                    Name="产品",Sortid=2,IsBase=true,Remark="产品模型",Type="产品",IsArticle=true,State=1
                }
            };
            models.ForEach(u => context.Models.Add(u));
            context.SaveChanges();

            var admins = new List<Model.Admin>
            {
              new Model.Admin {
                  // PassWord holds a fixed 32-character hex value rather than plain text, and both
                  // timestamps take the seeding moment.
                  UserName="admin",NickName="管理员",PassWord="211ff15622db977c2dbe610751ab8ef0",Superadmin=true,Addtime=DateTime.Now,Lasttime=DateTime.Now,Lastip="127.0.0.1",Grade=10,Remark="系统管理员"
              }
            };
            admins.ForEach(u => context.Admins.Add(u));
            context.SaveChanges();

            var configs = new List<Model.Config>
            {
              new Model.Config {
                  ID=1,Copyright="Copyright &copy; 2011-2013 <a href=\"http://www.sitebuilder.example\"><B style='color:black;background-color:#ffff66'>Kzcms</B>.COM</a>   粤ICP备 00000000号",Icp="粤ICP备 00000000号",SeoDescription="快站cms是针对中小型企业，学校及个人站长等开发的一款功能非常强大，后台操作起来比较简单智能的内容管理系统。本系统功能简单实用，高效安全，可以快速帮助你建立一个实用的企业网站,并且修改维护非常方便。",SeoKeywords="快站,快站cms,快速建站系统,企业建站,免费建站系统,免费asp.net文章系统,免费CMS",SeoTitle="快站cms,快速建站内容管理系统",Sitename="快站cms,快速建站内容管理系统",StatScript="",Theme="default",CacheTime=0,CheckFeedback=1,OpenFeedback=1,SitemapTime=1440,RewriteType=1,Folder="kzcms",CodeAdmin=0,Url="",DefaultHtml=0,CodeFeedback=0
              }
            };
            configs.ForEach(u => context.Configs.Add(u));
            context.SaveChanges();

            var channels = new List<Model.Channel>
            {
                new Model.Channel {
                    // Parentid 0 and Depth 1 make this a root channel, and Treelist ",1," wraps
                    // its own ID in commas. DefaultModelid 1 points at the first model only if the
                    // store numbers the models from 1 in insertion order.
                    ID=1,Name="产品介绍",Filename="ChanPinJieShao",Parentid=0,Depth=1,Showinbottom=true,Showintop=true,Target="",Treelist=",1,",Url="",ListTheme="List.html",PageTheme="Article.html",Remark="",SeoDescription="",SeoKeywords="",SeoTitle="",Sortid=1,DefaultModelid=1,State=1
                },
            };
            channels.ForEach(u => context.Channels.Add(u));
            context.SaveChanges();
        }
    }
}
