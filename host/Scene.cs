// The host's part of the scene file, which is not in the tree: the root objects the game expects,
// built as blank placeholders that the engine stand-in fills (see DESIGN.md).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static void Load()
    {
        Runtime.BeginLoad();
        GameObject canvas = Runtime.CreateBlank("Canvas");
        canvas.tag = "_UICanvas";
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<Canvas_UI>();
        Runtime.CreateBlank("InitDataManager").AddComponent<InitDataManager>();
        Runtime.CreateBlank("CommnSdk").AddComponent<CommnSdk>();
        Runtime.CreateBlank("DateTimeUtils").AddComponent<DateTimeUtils>();
        Runtime.CreateBlank("DownManager").AddComponent<DownManager>();
        GameObject main = Runtime.CreateBlank("Main");
        main.transform.SetParent(canvas.transform, false);
        Main game = main.AddComponent<Main>();
        // Start-up: the title movie's player holds the packaged title video, which Pfb_PlayMovie plays without loading it.
        game.panel_movie.pfb_playMovie.mmt.m_strFileName = "TitleVideo/Stage0/0start.mp4";
        // Tutorial: the scene's tutorial panel holds its screens Obj_Intro_0 to Obj_Intro_29 as children.
        for (int i = 0; i < 30; i++)
        {
            game.panel_introduce.transform.FindChild("Obj_Intro_" + i);
        }
        // Tasks: the two drag-and-drop games hold three items and three targets.
        game.panel_TaskGame_CutVegetable.Drag = game.panel_TaskGame_CutVegetable.Drag.Take(3).ToArray();
        game.panel_TaskGame_CutVegetable.Drop = game.panel_TaskGame_CutVegetable.Drop.Take(3).ToArray();
        game.panel_TaskGame_PackClothes.Drag = game.panel_TaskGame_PackClothes.Drag.Take(3).ToArray();
        game.panel_TaskGame_PackClothes.Drop = game.panel_TaskGame_PackClothes.Drop.Take(3).ToArray();
        // Tasks: the drag prefabs carry their drag scripts, and each drop script's receiving image is the one named
        // TargetImage0 (in CutVegetable the image the script sits on, in PackClothes a child of the prefab).
        game.panel_TaskGame_CutVegetable.Prefab_CutVegetableDragMe.AddComponent<CutVegetableDragMe>();
        game.panel_TaskGame_PackClothes.Prefab_PackClothesDragMe.AddComponent<PackClothesDragMe>();
        GameObject target = game.panel_TaskGame_CutVegetable.Prefab_CutVegetableDropMe.GetComponent<VegetableScript>().TargetImage0;
        target.GetComponent<CutVegetableDropMe>().receivingImage = target.GetComponent<Image>();
        GameObject pack = game.panel_TaskGame_PackClothes.Prefab_PackClothesDropMe;
        pack.GetComponent<PackClothesDropMe>().receivingImage = pack.transform.FindChild("TargetImage0").GetComponent<Image>();
        Runtime.EndLoad();
    }
}
