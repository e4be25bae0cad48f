/*
 * Aggregates the top-level game state: rules, publisher data, box settings, catalog, player,
 * current level, session and tutorial scenes. Every member except rulesData starts as a new empty
 * instance.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Game
{
    public RulesData rulesData;
    public PublisherData publisherData = new PublisherData();    
    public CollectableBoxesData collectableBoxesData = new CollectableBoxesData();
    public Catalog catalog = new Catalog();
    public Player player = new Player();
    public Level level = new Level();
    public Session session = new Session();
    public List<TutorialScene> tutorialScenes = new List<TutorialScene>();
}
