<?php
// Wi-Fi статистика: таблица игры (stat.data, пишет программа каждые 5 с) или один игрок (?id=, players.data).
require 'include.php';
page_head('Статистика игры', 5);
if (isset($_GET['id'])) {
    $players = json_decode(read_data('players.data'), true);
    foreach ((array)$players as $p) {
        if ((string)$p['id'] !== $_GET['id']) continue;
        echo '<h2>' . htmlspecialchars($p['name']) . ' (' . htmlspecialchars($p['team']) . ')</h2>';
        echo '<p>Фраги: ' . $p['frags'] . ', смерти: ' . $p['deaths'] . ', попадания: ' . $p['hits']
            . ', ранения: ' . $p['injured'] . ', точность: ' . $p['accuracy'] . '</p><table>';
        foreach ($p['events'] as $e)
            echo '<tr><td>' . htmlspecialchars($e['datetime']) . '</td><td>' . htmlspecialchars($e['message']) . '</td></tr>';
        echo '</table>';
    }
    echo '<p><a href="index.php">Вся таблица</a></p>';
} else {
    echo read_data('stat.data');
}
page_foot();
