/*
 * Reaches into a game in play through Player.Game and reflection on private fields to check the
 * rules directly: difficulty against score, how the item and monster lists stay packed, the caps
 * on pick-ups and what each monster type does on contact. SetScore writes the private score and
 * calls scoreUpdate so difficulty and the label follow. Spawn keeps spawning and destroying until
 * a monster of the wanted type appears, relying on destroyMonster to keep the list packed.
 */
using UnityEngine;
using Xunit;

// The rules that play rests on, through the game framework of a game in play.
public class RulesTests
{
    private static gameFramework Playing(int seed)
    {
        // The seed is set before the Player is made, so the run's spawns repeat.
        UnityEngine.Random.InitState(seed);
        Player player = new Player();
        player.ToPlay();
        return player.Game;
    }

    private static void SetScore(gameFramework game, float score)
    {
        Player.SetField(game, "score", score);
        // scoreUpdate recomputes the difficulty and the score label from the field just written.
        game.scoreUpdate();
    }

    // Spawns monsters until one of that type comes, destroying the others.
    private static monsterClass Spawn(gameFramework game, int type)
    {
        for (int i = 0; i < 500; i++)
        {
            // spawnMonster may add nothing, so the count before the call tells both whether a
            // monster came and which slot it took.
            int before = Player.Field<int>(game, "monsCounter");
            game.spawnMonster();
            if (Player.Field<int>(game, "monsCounter") == before) continue;
            monsterClass monster = Player.Field<monsterClass[]>(game, "monsList")[before];
            if (monster.type == type) return monster;
            // Destroying each unwanted monster stops the list from growing across the tries.
            game.destroyMonster(before);
        }
        // Null means 500 tries brought no monster of that type.
        return null;
    }

    [Fact]
    public void DifficultyFollowsTheScoreAndFishComeFromDifficultyTwo()
    {
        gameFramework game = Playing(1);
        float[] scores = { 0, 100, 101, 300, 301, 600, 601 };
        // Scores up to 100 give difficulty 1, up to 300 give 2, up to 600 give 3, and 601 gives 4.
        int[] difficulties = { 1, 1, 2, 2, 3, 3, 4 };
        for (int i = 0; i < scores.Length; i++)
        {
            SetScore(game, scores[i]);
            Assert.Equal(difficulties[i], Player.Field<int>(game, "difficulty"));
        }
        Assert.Equal("Score: 601", game.scoreLabel.text);
        SetScore(game, 0);
        // At score 0 no fish (type 4) comes in 500 tries; at 101 one does.
        Assert.Null(Spawn(game, 4));
        SetScore(game, 101);
        Assert.NotNull(Spawn(game, 4));
    }

    [Fact]
    public void DestroyingAnEntryKeepsTheListPackedAndCounted()
    {
        gameFramework game = Playing(2);
        for (int i = 0; i < 3; i++) game.spawnItem(0);
        itemClass[] items = Player.Field<itemClass[]>(game, "itemList");
        itemClass second = items[1], third = items[2];
        // Destroying slot 0 shifts the later entries down, clears the freed last slot and lowers
        // the counter; the array read earlier shows all of this, so it is changed in place.
        game.destroyItem(0);
        Assert.Same(second, items[0]);
        Assert.Same(third, items[1]);
        Assert.Null(items[2]);
        Assert.Equal(2, Player.Field<int>(game, "itemCounter"));
        game.destroyItem(1);
        Assert.Same(second, items[0]);
        Assert.Null(items[1]);
        Assert.Equal(1, Player.Field<int>(game, "itemCounter"));
    }

    [Fact]
    public void PickupsAreCappedAtNineChargesFullLifeFullEnergyAndHalfGrowth()
    {
        gameFramework game = Playing(4);
        characterClass hero = Player.Field<characterClass>(game, "character");
        for (int i = 0; i < 40; i++)
        {
            game.spawnItem(1);
            game.dealItem(0);
        }
        // 98 plus one item's recovery would pass 100, so this also checks the hp cap.
        hero.hp = 98;
        game.spawnItem(0);
        game.dealItem(0);
        Assert.Equal(9, hero.gunLeft);
        Assert.Equal(9, hero.shieldLeft);
        Assert.Equal(100, hero.energy);
        Assert.Equal(100, hero.hp);
        Assert.Equal(0.5f, hero.sizeScale);
        // Compared as strings, which round to three decimals, rather than as floats.
        Assert.Equal(new Vector3(100.5f, 135.675f, 30).ToString(), ((BoxCollider)hero.theObject.GetComponent(typeof(BoxCollider))).size.ToString());
    }

    [Fact]
    public void AMonstersContactHurtsStunsOrBitesByTypeAndTheShieldKnocksItAway()
    {
        gameFramework game = Playing(6);
        characterClass hero = Player.Field<characterClass>(game, "character");
        // Score 101 gives difficulty 2, so fish can spawn.
        SetScore(game, 101);

        monsterClass scissors = Spawn(game, 1);
        game.TriggerEnter(scissors.theObject.GetComponent(typeof(BoxCollider)) as Collider, hero.theObject);
        Assert.Equal(chrState.GetHurt, hero.theState);
        Assert.Equal(chrMode.Injured, hero.theMode);
        // Damage follows the monster table in SaveDataTests: scissors take 5 to leave 95, the bomb
        // 10 more to 85, and the missile 10 to 75, while the fish's bite takes nothing at contact.
        Assert.Equal(95, hero.hp);
        Assert.Equal(monsState.Action, scissors.theState);

        // Each contact below starts from an idle hero, except the missile's.
        hero.theState = chrState.Idle;
        monsterClass bomb = Spawn(game, 2);
        game.TriggerEnter(bomb.theObject.GetComponent(typeof(BoxCollider)) as Collider, hero.theObject);
        Assert.Equal(chrState.GetStun, hero.theState);
        Assert.Equal(85, hero.hp);
        // The bomb is removed from the list on contact.
        Assert.DoesNotContain(bomb, Player.Field<monsterClass[]>(game, "monsList"));

        hero.theState = chrState.Idle;
        monsterClass fish = Spawn(game, 4);
        game.TriggerEnter(fish.theObject.GetComponent(typeof(BoxCollider)) as Collider, hero.theObject);
        Assert.Equal(chrState.GetBite, hero.theState);
        Assert.Equal(monsState.Biting, fish.theState);
        monsterClass missile = Spawn(game, 3);
        // The missile meets a hero still in GetBite and still does its damage.
        game.TriggerEnter(missile.theObject.GetComponent(typeof(BoxCollider)) as Collider, hero.theObject);
        Assert.Equal(75, hero.hp);
        Assert.Equal(monsState.Action, missile.theState);

        hero.theState = chrState.Idle;
        hero.theMode = chrMode.Shield;
        float score = Player.Field<float>(game, "score");
        // With the shield on, the missile is knocked away flying, the score gains the missile's 30
        // points from the table, and the hero takes no damage and keeps its state.
        game.TriggerEnter(missile.theObject.GetComponent(typeof(BoxCollider)) as Collider, hero.theObject);
        Assert.Equal(monsState.Flying, missile.theState);
        Assert.Equal(score + 30, Player.Field<float>(game, "score"));
        Assert.Equal(75, hero.hp);
        Assert.Equal(chrState.Idle, hero.theState);
    }
}
