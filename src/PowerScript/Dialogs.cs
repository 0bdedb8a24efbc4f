/*
 * Gives game scripts short, typed access to dialog trees, with one static property on class D per
 * tree, each asking PowerQuest.Get for the tree with a matching string name. Nothing is stored
 * here: every property read, and every call to Get, goes back to PowerQuest.Get and does a fresh
 * lookup. The class therefore keeps no state of its own and needs only that PowerQuest.Get be
 * available when a property is read. Current and Previous work the same way for the dialog that is
 * running and the one before it, as PowerQuest reports them.
 */
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using PowerTools.QuestGui;
using static PowerTools.Quest.QuestUtils;
using static PowerTools.Quest.QuestText;
#pragma warning disable 0108, 0162, 0219

namespace PowerScript
{
    /// <summary>
    /// Access to the game's dialog trees
    /// </summary>
    public static class D
    {
        /// <summary>
        /// The property name and the string literal are written out separately, so the literal is
        /// the only link to the tree. Renaming a dialog tree means changing the literal here as
        /// well, or the property keeps asking for the old name.
        /// </summary>
        public static IDialogTree TalkToOfficerCarter { get { return PowerQuest.Get.GetDialogTree("TalkToOfficerCarter"); } }
        public static IDialogTree TalkToOfficerChunk { get { return PowerQuest.Get.GetDialogTree("TalkToOfficerChunk"); } }
        public static IDialogTree TalkToMissWebster { get { return PowerQuest.Get.GetDialogTree("TalkToMissWebster"); } }
        public static IDialogTree TalkToAlpha { get { return PowerQuest.Get.GetDialogTree("TalkToAlpha"); } }
        public static IDialogTree TalkToMercurius { get { return PowerQuest.Get.GetDialogTree("TalkToMercurius"); } }
        public static IDialogTree TalkToTrip { get { return PowerQuest.Get.GetDialogTree("TalkToTrip"); } }
        public static IDialogTree TalkToHomelessDoug { get { return PowerQuest.Get.GetDialogTree("TalkToHomelessDoug"); } }
        public static IDialogTree TalkToRoberta { get { return PowerQuest.Get.GetDialogTree("TalkToRoberta"); } }
        public static IDialogTree TalkToBullock { get { return PowerQuest.Get.GetDialogTree("TalkToBullock"); } }
        public static IDialogTree TalkToRose { get { return PowerQuest.Get.GetDialogTree("TalkToRose"); } }
        public static IDialogTree TalkToCooper { get { return PowerQuest.Get.GetDialogTree("TalkToCooper"); } }
        public static IDialogTree TalkToJules { get { return PowerQuest.Get.GetDialogTree("TalkToJules"); } }
        public static IDialogTree TalkToElliot { get { return PowerQuest.Get.GetDialogTree("TalkToElliot"); } }
        public static IDialogTree TalkToJimmyJohnson { get { return PowerQuest.Get.GetDialogTree("TalkToJimmyJohnson"); } }
        public static IDialogTree TalkToClaire { get { return PowerQuest.Get.GetDialogTree("TalkToClaire"); } }
        public static IDialogTree TalkToKev { get { return PowerQuest.Get.GetDialogTree("TalkToKev"); } }
        public static IDialogTree TalkToJay { get { return PowerQuest.Get.GetDialogTree("TalkToJay"); } }
        public static IDialogTree TalkToDennis { get { return PowerQuest.Get.GetDialogTree("TalkToDennis"); } }
        public static IDialogTree TalkToJack { get { return PowerQuest.Get.GetDialogTree("TalkToJack"); } }
        public static IDialogTree TalkToSecurityGuard { get { return PowerQuest.Get.GetDialogTree("TalkToSecurityGuard"); } }
        public static IDialogTree TalkToKillpatrick { get { return PowerQuest.Get.GetDialogTree("TalkToKillpatrick"); } }
        public static IDialogTree TalkToReceptionist { get { return PowerQuest.Get.GetDialogTree("TalkToReceptionist"); } }
        public static IDialogTree TalkToDoctor { get { return PowerQuest.Get.GetDialogTree("TalkToDoctor"); } }
        public static IDialogTree TalkToDog { get { return PowerQuest.Get.GetDialogTree("TalkToDog"); } }
        public static IDialogTree TalkToMrD { get { return PowerQuest.Get.GetDialogTree("TalkToMrD"); } }
        public static IDialogTree TalkToBarman { get { return PowerQuest.Get.GetDialogTree("TalkToBarman"); } }
        public static IDialogTree TalkToGothGirl { get { return PowerQuest.Get.GetDialogTree("TalkToGothGirl"); } }
        public static IDialogTree TalkToRichGirl { get { return PowerQuest.Get.GetDialogTree("TalkToRichGirl"); } }
        public static IDialogTree TalkToMetalGirl { get { return PowerQuest.Get.GetDialogTree("TalkToMetalGirl"); } }
        public static IDialogTree TalkToOldCop { get { return PowerQuest.Get.GetDialogTree("TalkToOldCop"); } }
        public static IDialogTree TalkToDoomsayer { get { return PowerQuest.Get.GetDialogTree("TalkToDoomsayer"); } }
        public static IDialogTree TalkToJuliette { get { return PowerQuest.Get.GetDialogTree("TalkToJuliette"); } }
        public static IDialogTree TalkToTess { get { return PowerQuest.Get.GetDialogTree("TalkToTess"); } }
        public static IDialogTree TalkToCook { get { return PowerQuest.Get.GetDialogTree("TalkToCook"); } }
        public static IDialogTree TalkToDoris { get { return PowerQuest.Get.GetDialogTree("TalkToDoris"); } }
        public static IDialogTree TalkToExorcist { get { return PowerQuest.Get.GetDialogTree("TalkToExorcist"); } }
        public static IDialogTree TalkToBernardThung { get { return PowerQuest.Get.GetDialogTree("TalkToBernardThung"); } }
        public static IDialogTree TalkToDetective { get { return PowerQuest.Get.GetDialogTree("TalkToDetective"); } }
        public static IDialogTree TalkToOfficerJohnson { get { return PowerQuest.Get.GetDialogTree("TalkToOfficerJohnson"); } }
        /// <summary>
        /// The Hack trees follow the same pattern as the TalkTo ones. The prefixes differ only in
        /// name, since every property makes the same GetDialogTree call and the code treats them no
        /// differently.
        /// </summary>
        public static IDialogTree HackJayPc { get { return PowerQuest.Get.GetDialogTree("HackJayPc"); } }
        public static IDialogTree HackApartment101Laptop { get { return PowerQuest.Get.GetDialogTree("HackApartment101Laptop"); } }
        public static IDialogTree HackBailbondsPc { get { return PowerQuest.Get.GetDialogTree("HackBailbondsPc"); } }
        public static IDialogTree HackNoirGalleryPc { get { return PowerQuest.Get.GetDialogTree("HackNoirGalleryPc"); } }
        public static IDialogTree HackCarltonLaptop { get { return PowerQuest.Get.GetDialogTree("HackCarltonLaptop"); } }
        public static IDialogTree HackJulietteLaptop { get { return PowerQuest.Get.GetDialogTree("HackJulietteLaptop"); } }
        public static IDialogTree HackTessPc { get { return PowerQuest.Get.GetDialogTree("HackTessPc"); } }
        public static IDialogTree HackBernardThungPc { get { return PowerQuest.Get.GetDialogTree("HackBernardThungPc"); } }
        /// <summary>
        /// Trees whose names follow neither prefix use the same pattern. The order of properties
        /// here carries no meaning, as each lookup is independent of the others.
        /// </summary>
        public static IDialogTree NosferatuIntro { get { return PowerQuest.Get.GetDialogTree("NosferatuIntro"); } }
        public static IDialogTree EndGameTaxi { get { return PowerQuest.Get.GetDialogTree("EndGameTaxi"); } }
        public static IDialogTree ToreadorPuzzle { get { return PowerQuest.Get.GetDialogTree("ToreadorPuzzle"); } }
        /// <summary>
        /// Looks up any tree by a name known only at run time, such as one that is built or stored
        /// as a string. D.Get("TalkToDog") makes the same lookup as D.TalkToDog. What comes back
        /// for an unknown name is decided by GetDialogTree.
        /// </summary>
        public static IDialogTree Get(string name) { return PowerQuest.Get.GetDialogTree(name); }

        /// <summary>Get the running dialog tree</summary>
        public static IDialogTree Current
        {
            // Read afresh on every access rather than captured. A script that saves the result
            // keeps the tree it saw, while reading D.Current again returns whatever dialog
            // PowerQuest reports at that moment.
            get { return PowerQuest.Get.GetCurrentDialog(); }
        }
        /// <summary>Get the previous dialog tree</summary>
        public static IDialogTree Previous
        {
            // Like Current, this forwards straight to PowerQuest and keeps no copy, so its value
            // follows whatever PowerQuest records as the previous dialog.
            get { return PowerQuest.Get.GetPreviousDialog(); }
        }
    }
}
