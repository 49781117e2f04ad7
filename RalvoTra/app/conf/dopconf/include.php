<?php
// Общие функции страниц Wi-Fi статистики: файлы обмена с программой лежат рядом (htdocs).
header('Content-Type: text/html; charset=utf-8');
function read_data($name) {
    $f = __DIR__ . '/' . $name;
    return file_exists($f) ? file_get_contents($f) : '';
}
function page_head($title, $refresh) {
    echo '<!DOCTYPE html><html><head><meta charset="utf-8">';
    echo '<meta name="viewport" content="width=device-width, initial-scale=1">';
    if ($refresh > 0) echo '<meta http-equiv="refresh" content="' . $refresh . '">';
    echo '<title>' . htmlspecialchars($title) . '</title>';
    echo '<style>body{font-family:Arial;margin:8px}table{border-collapse:collapse}td,th{border:1px solid #ccc;padding:3px 6px}</style>';
    echo '</head><body>';
}
function page_foot() { echo '</body></html>'; }
