using System.Runtime.CompilerServices;

// 帧换算和存档规则的单元测试
[assembly: InternalsVisibleTo("Tests")]
