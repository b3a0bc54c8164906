/*
 * Task names, many of them paired with an end marker, such as fw with fwend and cfg with cfgend.
 * Values follow declaration order, so reordering the members changes them.
 */
namespace AEDManager
{
public enum IntentTask
{
    fw,
    lang,
    altlang,
    cfg,
    cfgend,
    engfw,
    englang,
    engcfg,
    test,
    mnfst,
    mnfstend,
    langend,
    altlangend,
    fwend,
    errclrall,
    errclr,
    shutdown,
    spupgrade,
    boot,
    bootend,
    eject,
    lockcritlog,
    unlockcritlog,
    lockoplog,
    unlockoplog,
    clearallrescues,
    clearsyslog
 }
}
