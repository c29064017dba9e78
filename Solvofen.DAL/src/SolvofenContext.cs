/*
 * Entity Framework context that exposes fourteen entity sets for querying and saving, and maps
 * each entity class to a table named after the class without pluralization.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using Solvofen.Model;
using Solvofen.Common;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Solvofen.DAL
{
    public class SolvofenContext:DbContext
    {
        /// <summary>
        /// Connects with the string or name held in Common.Config.SolvofenConn.
        /// </summary>
        public SolvofenContext()
            : base(Common.Config.SolvofenConn)
        { }

        /// <summary>
        /// Qualified as Model.Attribute so it does not clash with System.Attribute, which the using
        /// System directive brings into scope.
        /// </summary>
        public DbSet<Model.Attribute> Attributes { get; set; }//自定义属性
        public DbSet<Model.Model> Models { get; set; }//模型
        public DbSet<Channel> Channels { get; set; }//栏目
        public DbSet<Feedback> Feedbacks { get; set; }//留言咨询表
        public DbSet<Article> Articles { get; set; }//文章表
        public DbSet<AttributeValue> AttributeValues { get; set; }//属性值表
        public DbSet<Comment> Comments { get; set; }//评论表
        public DbSet<Attach> Attachs { get; set; }//附件表
        public DbSet<Admin> Admins { get; set; }//后台用户
        /// <summary>
        /// Qualified as Model.Config to tell the entity apart from Common.Config, which holds the
        /// connection setting.
        /// </summary>
        public DbSet<Model.Config> Configs { get; set; }//配置表
        public DbSet<Link> Links { get; set; }//友情链接
        public DbSet<Search> Searchs { get; set; }//搜索词表
        public DbSet<Area> Areas { get; set; }//省市区
        public DbSet<SpecialClass> SpecialClasss { get; set; }//专题分类


        /// <summary>
        /// With pluralization removed, Article maps to table "Article" rather than "Articles",
        /// whatever the DbSet property is named.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            //取消表名称复数约束，使默认的映射规则不再自动复数化为表名。
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }
    }
}
