/// <summary>
/// Three-way state with implicit values 0 to 2. WayNotGet is also the default value.
/// </summary>
enum CManWayState
{
    WayNotGet,          // 不可获取
    WayCanGet,          // 可获取
    WayHadGet,          // 已获取
}
