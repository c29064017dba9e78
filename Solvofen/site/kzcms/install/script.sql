-- Solvofen: tables of SolvofenContext and the rows of SolvofenInitializer, for MariaDB.
-- Runs inside the database the install wizard made; one statement per batch, batches end at GO lines.
-- Columns follow the Model classes as Entity Framework maps them (MySql.Data.Entity.EF6 store types).
CREATE TABLE `Admin` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `UserName` varchar(20) NOT NULL,
  `PassWord` varchar(50) NOT NULL,
  `NickName` varchar(20) NOT NULL,
  `Superadmin` tinyint(1) NOT NULL,
  `Grade` int(11) NOT NULL,
  `Addtime` datetime NOT NULL,
  `Lasttime` datetime NOT NULL,
  `Lastip` varchar(20) NOT NULL,
  `Remark` varchar(500) NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
CREATE TABLE `Area` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Name` varchar(20) NOT NULL,
  `Filename` varchar(100) NULL,
  `Sortid` int(11) NOT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
CREATE TABLE `Channel` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Name` varchar(20) NOT NULL,
  `Filename` varchar(100) NOT NULL,
  `Sortid` int(11) NOT NULL,
  `Parentid` int(11) NOT NULL,
  `Treelist` varchar(100) NOT NULL,
  `Depth` int(11) NOT NULL,
  `Showintop` tinyint(1) NOT NULL,
  `Showinbottom` tinyint(1) NOT NULL,
  `State` int(11) NOT NULL,
  `Url` varchar(100) NULL,
  `Target` varchar(100) NULL,
  `ListTheme` varchar(20) NOT NULL,
  `PageTheme` varchar(100) NOT NULL,
  `Remark` varchar(100) NULL,
  `SeoTitle` varchar(100) NULL,
  `SeoKeywords` varchar(100) NULL,
  `SeoDescription` varchar(500) NULL,
  `DefaultModelid` int(11) NOT NULL,
  `ShowArea` tinyint(1) NOT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
CREATE TABLE `Model` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Name` varchar(20) NOT NULL,
  `Sortid` int(11) NOT NULL,
  `Type` varchar(20) NULL,
  `IsBase` tinyint(1) NOT NULL,
  `IsArticle` tinyint(1) NOT NULL,
  `State` int(11) NOT NULL,
  `Remark` varchar(100) NULL,
  `AttributeCount` int(11) NOT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
-- Article.Admin and Article.Channel are required navigations: foreign keys Adminid and Channelid, cascade on delete.
CREATE TABLE `Article` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Title` varchar(100) NOT NULL,
  `Filename` varchar(100) NULL,
  `Content` longtext NOT NULL,
  `Type` varchar(100) NOT NULL,
  `Img` varchar(100) NULL,
  `Url` varchar(100) NULL,
  `Addtime` datetime NOT NULL,
  `Updatetime` datetime NOT NULL,
  `Tasktime` datetime NOT NULL,
  `Clicks` int(11) NOT NULL,
  `Adminid` int(11) NOT NULL,
  `Areaid` int(11) NOT NULL,
  `Specialid` int(11) NOT NULL,
  `State` int(11) NOT NULL,
  `IsTop` int(11) NOT NULL,
  `SeoTitle` varchar(100) NULL,
  `SeoKeywords` varchar(100) NULL,
  `SeoDescription` varchar(500) NULL,
  `PageTheme` varchar(100) NULL,
  `Digg` int(11) NOT NULL,
  `Bury` int(11) NOT NULL,
  `FromWhere` varchar(100) NULL,
  `FromUrl` varchar(100) NULL,
  `Summary` varchar(1000) NULL,
  `CostPrice` float NOT NULL,
  `Price` float NOT NULL,
  `Quantity` int(11) NOT NULL,
  `Unit` varchar(20) NULL,
  `Channelid` int(11) NOT NULL,
  `Modelid` int(11) NOT NULL,
  PRIMARY KEY (`ID`),
  KEY `IX_Adminid` (`Adminid`),
  KEY `IX_Channelid` (`Channelid`),
  CONSTRAINT `Article_Admin` FOREIGN KEY (`Adminid`) REFERENCES `Admin` (`ID`) ON DELETE CASCADE ON UPDATE NO ACTION,
  CONSTRAINT `Article_Channel` FOREIGN KEY (`Channelid`) REFERENCES `Channel` (`ID`) ON DELETE CASCADE ON UPDATE NO ACTION
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
-- Article.AttachList: foreign key Attach.ArticleID.
CREATE TABLE `Attach` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Url` varchar(100) NOT NULL,
  `Type` varchar(100) NOT NULL,
  `Ext` varchar(100) NOT NULL,
  `Title` varchar(100) NULL,
  `ArticleID` int(11) NOT NULL,
  PRIMARY KEY (`ID`),
  KEY `IX_ArticleID` (`ArticleID`),
  CONSTRAINT `Article_AttachList` FOREIGN KEY (`ArticleID`) REFERENCES `Article` (`ID`) ON DELETE CASCADE ON UPDATE NO ACTION
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
-- Model.AttributeList: foreign key Attribute.Modelid; Attribute.Articleid is a plain column.
CREATE TABLE `Attribute` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Name` varchar(20) NOT NULL,
  `Sortid` int(11) NOT NULL,
  `Remark` varchar(100) NULL,
  `Modelid` int(11) NOT NULL,
  `Articleid` int(11) NOT NULL,
  PRIMARY KEY (`ID`),
  KEY `IX_Modelid` (`Modelid`),
  CONSTRAINT `Model_AttributeList` FOREIGN KEY (`Modelid`) REFERENCES `Model` (`ID`) ON DELETE CASCADE ON UPDATE NO ACTION
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
-- Article.AttributeValueList: foreign key Articleid; Attribute.AttributeValueList / AttributeValue.Attribute: foreign key Attributeid.
CREATE TABLE `AttributeValue` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Value` varchar(3000) NOT NULL,
  `Articleid` int(11) NOT NULL,
  `Attributeid` int(11) NOT NULL,
  PRIMARY KEY (`ID`),
  KEY `IX_Articleid` (`Articleid`),
  KEY `IX_Attributeid` (`Attributeid`),
  CONSTRAINT `Article_AttributeValueList` FOREIGN KEY (`Articleid`) REFERENCES `Article` (`ID`) ON DELETE CASCADE ON UPDATE NO ACTION,
  CONSTRAINT `Attribute_AttributeValueList` FOREIGN KEY (`Attributeid`) REFERENCES `Attribute` (`ID`) ON DELETE CASCADE ON UPDATE NO ACTION
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
CREATE TABLE `Comment` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `ArticleID` int(11) NOT NULL,
  `UserID` int(11) NOT NULL,
  `Username` varchar(50) NOT NULL,
  `IP` varchar(20) NOT NULL,
  `Content` varchar(1000) NOT NULL,
  `Addtime` datetime NOT NULL,
  `State` int(11) NOT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
CREATE TABLE `Config` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Sitename` varchar(50) NOT NULL,
  `Url` varchar(50) NULL,
  `SeoTitle` varchar(100) NOT NULL,
  `SeoKeywords` varchar(200) NOT NULL,
  `SeoDescription` varchar(1000) NOT NULL,
  `Icp` varchar(20) NOT NULL,
  `StatScript` varchar(200) NULL,
  `Copyright` varchar(1000) NULL,
  `Theme` varchar(100) NOT NULL,
  `OpenFeedback` int(11) NOT NULL,
  `CheckFeedback` int(11) NOT NULL,
  `CacheTime` int(11) NOT NULL,
  `SitemapTime` int(11) NOT NULL,
  `CodeAdmin` int(11) NOT NULL,
  `CodeFeedback` int(11) NOT NULL,
  `DefaultHtml` int(11) NOT NULL,
  `Folder` varchar(50) NULL,
  `RewriteType` int(11) NOT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
CREATE TABLE `Feedback` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Title` varchar(50) NOT NULL,
  `Content` varchar(1000) NOT NULL,
  `Name` varchar(20) NOT NULL,
  `QQ` varchar(20) NULL,
  `Email` varchar(50) NULL,
  `Tel` varchar(20) NULL,
  `IP` varchar(20) NOT NULL,
  `Addtime` datetime NOT NULL,
  `Replytime` datetime NOT NULL,
  `ReplyContent` varchar(1000) NULL,
  `State` int(11) NOT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
CREATE TABLE `Link` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Name` varchar(20) NOT NULL,
  `Url` varchar(100) NOT NULL,
  `Logo` varchar(100) NULL,
  `State` int(11) NOT NULL,
  `Sortid` int(11) NOT NULL,
  `ShowDefault` int(11) NOT NULL,
  `Remark` varchar(1000) NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
CREATE TABLE `Search` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Keyword` varchar(100) NOT NULL,
  `Addtime` datetime NOT NULL,
  `Clicks` int(11) NOT NULL,
  `Url` varchar(100) NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
CREATE TABLE `SpecialClass` (
  `ID` int(11) NOT NULL AUTO_INCREMENT,
  `Name` varchar(20) NOT NULL,
  `Filename` varchar(100) NULL,
  `ListTheme` varchar(20) NOT NULL,
  `Remark` varchar(100) NULL,
  `Sortid` int(11) NOT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci
GO
-- Seed rows (SolvofenInitializer). The article model is key 1, which the first channel names as DefaultModelid.
INSERT INTO `Model` (`ID`, `Name`, `Sortid`, `Type`, `IsBase`, `IsArticle`, `State`, `Remark`, `AttributeCount`) VALUES
  (1, '文章', 1, '文章', 1, 1, 1, '文章模型', 0),
  (2, '产品', 2, '产品', 1, 1, 1, '产品模型', 0)
GO
-- Default login admin / admin: PassWord is Solvofen.Common.Security.MD5("admin").
INSERT INTO `Admin` (`ID`, `UserName`, `PassWord`, `NickName`, `Superadmin`, `Grade`, `Addtime`, `Lasttime`, `Lastip`, `Remark`) VALUES
  (1, 'admin', '21232f297a57a5a743894a0e4a801fc3', '管理员', 1, 10, NOW(), NOW(), '127.0.0.1', '系统管理员')
GO
INSERT INTO `Config` (`ID`, `Sitename`, `Url`, `SeoTitle`, `SeoKeywords`, `SeoDescription`, `Icp`, `StatScript`, `Copyright`, `Theme`, `OpenFeedback`, `CheckFeedback`, `CacheTime`, `SitemapTime`, `CodeAdmin`, `CodeFeedback`, `DefaultHtml`, `Folder`, `RewriteType`) VALUES
  (1, 'Solvofen', '', 'Solvofen', 'Solvofen,CMS', 'Solvofen 内容管理系统', '粤ICP备 00000000号', '', 'Copyright &copy; ${sitename}   ${icp}', 'default', 1, 1, 0, 1440, 0, 0, 0, 'kzcms', 1)
GO
INSERT INTO `Channel` (`ID`, `Name`, `Filename`, `Sortid`, `Parentid`, `Treelist`, `Depth`, `Showintop`, `Showinbottom`, `State`, `Url`, `Target`, `ListTheme`, `PageTheme`, `Remark`, `SeoTitle`, `SeoKeywords`, `SeoDescription`, `DefaultModelid`, `ShowArea`) VALUES
  (1, '产品介绍', 'ChanPinJieShao', 1, 0, ',1,', 1, 1, 1, 1, '', '', 'List.html', 'Article.html', '', '', '', '', 1, 0)
GO
