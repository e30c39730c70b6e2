namespace IxroLio.Search.Engine
{
    using calneVo;
    using galdaLio;
    using galdaLio.Options;
    using beeTheoreticals;
    using DataFeed;
    using IxroLio.Search.Engine.AutoBrief2;
    using IxroLio.Search.Engine.Resources;
    using System.ComponentModel.DataAnnotations;
    using elbeRen;
}
