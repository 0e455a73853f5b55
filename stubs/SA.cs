// Stand-in for the SA namespace of a plug-in that is not on these machines: gameWin.cs imports it
// and calls nothing from it.
namespace SA
{
}
